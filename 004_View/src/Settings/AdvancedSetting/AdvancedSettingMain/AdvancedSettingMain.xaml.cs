using System.Windows.Controls;

namespace View.Settings.AdvancedSetting.AdvancedSettingMain
{
    /// <summary>
    /// The advanced setting: amp detail and unit detail; SettingMainViewModel is its DataContext.
    /// </summary>
    public partial class AdvancedSettingMain : UserControl
    {
        public AdvancedSettingMain()
        {
            InitializeComponent();
        }
    }
}
