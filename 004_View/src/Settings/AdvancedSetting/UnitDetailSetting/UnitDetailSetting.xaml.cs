using System.Windows.Controls;

namespace View.Settings.AdvancedSetting.UnitDetailSetting
{
    /// <summary>
    /// UnitDetailSettingViewModel is set as DataContext by the Setting host.
    /// </summary>
    public partial class UnitDetailSetting : UserControl
    {
        public UnitDetailSetting()
        {
            InitializeComponent();
        }
    }
}
