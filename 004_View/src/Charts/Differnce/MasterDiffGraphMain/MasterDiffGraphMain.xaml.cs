using System.Windows;
using System.Windows.Controls;

namespace View.Charts.Differnce.MasterDiffGraphMain
{
    /// <summary>
    /// MasterDiffGraphMain.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterDiffGraphMain : UserControl
    {
        /// <summary>
        /// Host control for the master-difference tabs; behaviour lives in its view model.
        /// </summary>
        public MasterDiffGraphMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the selected tab's view; the others stay in the visual tree, hidden.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            for (int i = 0; i < TabViews.Children.Count; i++)
            {
                TabViews.Children[i].Visibility = (i == ((TabControl)sender).SelectedIndex) ? Visibility.Visible : Visibility.Hidden;
            }
        }
    }
}
