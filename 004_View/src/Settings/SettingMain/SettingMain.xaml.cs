using System.Windows.Controls;

namespace View.Settings.SettingMain
{
    /// <summary>
    /// Host control of the Setting page; all behaviour is in SettingMainViewModel.
    /// </summary>
    public partial class SettingMain : UserControl
    {
        public SettingMain()
        {
            InitializeComponent();
        }
    }
}
