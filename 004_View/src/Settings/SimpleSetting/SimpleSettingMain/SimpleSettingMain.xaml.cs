/*
 * Code-behind for a user control that needs a SimpleSettingViewModel as its DataContext. On Loaded
 * it ends the application through App.AbnormalExit when none is set, and disposing it detaches the
 * DataContext.
 */
using View.Common.Lib;
using System.Windows.Markup;

namespace View.Settings.SimpleSetting.SimpleSettingMain
{
    /// <summary>
    /// SimpleSettingMain.xaml の相互作用ロジック
    /// </summary>
    public partial class SimpleSettingMain : System.Windows.Controls.UserControl, System.IDisposable
    {
        private bool disposedValue;

        public SimpleSettingMain()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

            // A DataContext of any other type makes the cast throw before this check is reached.
            if ((SimpleSettingViewModel) DataContext == null)
            {
                App.AbnormalExit(nameof(SimpleSettingMain) + "." + nameof(UserControl_Loaded));
                return;
            }

        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    DataContext = null;
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// リソースの破棄
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }
    }
}
