using System.ComponentModel;
using System.Windows;

namespace View.Main.MainWindow
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        private bool _isCloseReady;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first close is held until the shown page has stopped drawing and saved its setting;
        /// waiting must not block this thread, which the drawing still uses.
        /// </summary>
        private async void Window_Closing(object sender, CancelEventArgs e)
        {
            if (_isCloseReady || !(DataContext is MainWindowViewModel vm))
            {
                return;
            }
            e.Cancel = true;
            await vm.LeavePageAsync();
            vm.Dispose();
            _isCloseReady = true;
            Close();
        }
    }
}
