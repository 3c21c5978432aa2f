using System.Windows.Controls;

namespace View.Settings.AdvancedSetting.AmpDetailSetting
{
    /// <summary>
    /// AmpDetailSettingViewModel is set as DataContext by the Setting host.
    /// </summary>
    public partial class AmpDetailSetting : UserControl
    {
        public AmpDetailSetting()
        {
            InitializeComponent();
        }
    }
}
