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
    }
}
