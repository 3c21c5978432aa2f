/*
 * Code-behind for a modal window that opens near the top-right corner of the application's main
 * window. If it is closed without a true DialogResult, it asks the user to confirm before letting
 * it close.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using View.Common.Enums;
using View.Common.Lib;

namespace View.Charts.LogOutputSetting
{
    /// <summary>
    /// LogOutputSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class LogOutputSetting : Window
    {
        public static double DefaultWidth = 600;
        public static double DefaultHeight = 700;

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int smIndex);

        private readonly int SM_CYCAPTION = 4;
        private readonly int DIALOG_POS_ADJUST_HORIZONTAL = 15; // 横幅調整

        public LogOutputSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// メイン画面の右上に表示する
        /// </summary>
        public new bool? ShowDialog()
        {
            // ShowDialog hides the base method with new rather than overriding it, so only calls
            // through a LogOutputSetting reference run this positioning; a call through a Window
            // reference goes straight to the base.
            var mainWindow = App.Current.MainWindow;
            // Index 4 of GetSystemMetrics is the caption bar height, so the dialog's top sits one
            // title-bar height below the main window's top.
            this.Top = mainWindow.Top + GetSystemMetrics(SM_CYCAPTION);
            // Right-aligns the dialog inside the main window with a 15-pixel inset: main Left 100,
            // main Width 1200 and dialog Width 600 give Left 100 + 1200 - 600 - 15 = 685.
            this.Left = mainWindow.Left + mainWindow.Width - this.Width - DIALOG_POS_ADJUST_HORIZONTAL;

            return base.ShowDialog();
        }

        /// <summary>
        /// ダイアログが閉じる時にDialogResultがfalseの場合に警告メッセージを表示する
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (((Window)sender).DialogResult != true)
            {
                // Yes lets the close go ahead; any other answer cancels it and keeps the window
                // open. A true DialogResult closes without asking.
                if (MessageBoxResult.Yes == MiscLibrary.ShowYesNoMessageBox(ErrorType.ErrorTypeEnum.I0011, true))
                {
                    e.Cancel = false;
                    return;
                }

                e.Cancel = true;
            }
        }
    }
}
