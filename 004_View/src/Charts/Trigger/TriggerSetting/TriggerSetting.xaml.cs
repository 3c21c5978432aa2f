using System.ComponentModel;
using System.Windows;

namespace View.Charts.Trigger.TriggerSetting
{
    /// <summary>
    /// TriggerSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class TriggerSetting : Window
    {
        /// <summary>
        /// Loads the XAML and follows the view model's trigger content keys; the behaviour is in
        /// TriggerSettingViewModel.
        /// </summary>
        public TriggerSetting()
        {
            InitializeComponent();
            DataContextChanged += TriggerSetting_DataContextChanged;
        }

        private void TriggerSetting_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is TriggerSettingViewModel oldVm)
            {
                oldVm.PropertyChanged -= ViewModel_PropertyChanged;
            }
            if (e.NewValue is TriggerSettingViewModel newVm)
            {
                newVm.PropertyChanged += ViewModel_PropertyChanged;
            }
            showTriggerViews();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TriggerSettingViewModel.StartTriggerContent)
                || e.PropertyName == nameof(TriggerSettingViewModel.StopTriggerContent))
            {
                showTriggerViews();
            }
        }

        /// <summary>
        /// Shows the start and stop trigger views GetTriggerView gives for the current keys.
        /// </summary>
        private void showTriggerViews()
        {
            var vm = DataContext as TriggerSettingViewModel;
            StartTriggerHost.Content = vm?.StartTriggerContent == null ? null : vm.GetTriggerView(vm.StartTriggerContent);
            StopTriggerHost.Content = vm?.StopTriggerContent == null ? null : vm.GetTriggerView(vm.StopTriggerContent);
        }
    }
}
