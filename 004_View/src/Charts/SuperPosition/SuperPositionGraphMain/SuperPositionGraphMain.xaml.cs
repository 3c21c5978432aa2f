using System.Windows;
using System.Windows.Controls;

namespace View.Charts.SuperPosition.SuperPositionGraphMain
{
    /// <summary>
    /// SuperPositionGraphMain.xaml の相互作用ロジック
    /// </summary>
    public partial class SuperPositionGraphMain : UserControl
    {
        public SuperPositionGraphMain()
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
