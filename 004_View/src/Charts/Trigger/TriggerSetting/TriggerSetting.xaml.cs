using System.Windows;

namespace View.Charts.Trigger.TriggerSetting
{
    /// <summary>
    /// TriggerSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class TriggerSetting : Window
    {
        /// <summary>
        /// Only loads the XAML; the behaviour is in TriggerSettingViewModel.
        /// </summary>
        public TriggerSetting()
        {
            InitializeComponent();
        }
    }
}
