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
    }
}
