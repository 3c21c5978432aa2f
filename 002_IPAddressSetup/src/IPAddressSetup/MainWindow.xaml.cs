/*
 * Main window of the address tool. The constructor chooses the UI language from the first
 * command-line argument or from app.config, lists the network interfaces from the model, and shows
 * the first one's current address. Handlers ping the NWU address, apply a static address, or reset
 * to startup values; OK and Cancel dispose the view model, save the language and close. The combo
 * box index is used as an index into both CurrentNetworkIFlist and InitialNetworkIFlist, so all
 * three must share one order. After each change the current list is re-read and the two Check
 * methods recompute the buttons.
 */
using IPAddressSetupView.Common;
using IPAddressSetupView.MainWindow;
using IPAddressSetupView.Properties;
using IPAddressSetupModel;
using System.Runtime.InteropServices;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Media;

namespace IPAddressSetup
{
    public partial class MainWindow : Window
    {
        #region Win32API
        /// <summary>
        /// With MF_BYCOMMAND, RemoveMenu treats SC_CLOSE as the Close command id rather than a menu
        /// position; removing it disables the title-bar close button, which leaves OK and Cancel as
        /// the ways to close.
        /// </summary>
        private const int SC_CLOSE = 0xF060;
        private const int MF_BYCOMMAND = 0x00000000;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern IntPtr RemoveMenu(IntPtr hWnd, uint uPosition, uint uFlags);
        #endregion

        /// <summary>
        /// Public so that App.OnStartup can set addresses after construction and before Show.
        /// </summary>
        public MainWindowViewModel viewModel;
        /// <summary>
        /// Holds the language: it is set in the constructor and written back to app.config by OK
        /// and Cancel.
        /// </summary>
        private AppSetting appSetting;

        // コンストラクタ
        public MainWindow()
        {
            // Must run first, because it creates cmbNetworkIF, which the constructor fills below.
            InitializeComponent();

            appSetting = new AppSetting();

            // ViewModelの作成
            viewModel = new MainWindowViewModel();
            DataContext = viewModel;

            // 起動オプション(言語)がある場合
            string[] cols = System.Environment.GetCommandLineArgs();
            // Element 0 is the program path, so cols[1] is the first user argument. When any
            // argument is given, app.config is not read. An argument longer than 10 characters
            // leaves Lang empty, and CultureInfo.GetCultureInfo("") then yields the invariant
            // culture.
            if (cols.Length > 1)
            {
                // 文字数チェック
                if (cols[1].Length <= 10)
                {
                    appSetting.Lang = cols[1];
                }
            }
            else
            {
                // 言語取得
                appSetting.ReadAppSettings();
            }

            // 言語設定
            ResourceService.Current.ChangeCulture(appSetting.Lang);

            // ネットワークIF XAMLドキュメントの生成時にComboBoxにListを登録する方法がないため、
            // ViewModelで格納されたすべてのデータをComboBoxにセットする
            foreach (NetworkIF oIF in viewModel.ipModel.CurrentNetworkIFlist)
            {
                // Descriptions are added in list order, so an item's index equals its position in
                // CurrentNetworkIFlist.
                cmbNetworkIF.Items.Add(oIF.Description);
            }

            // 選択可能な通信IFの１番目を表示
            cmbNetworkIF.SelectedIndex = 0;

            // 現在値IPアドレス
            viewModel.CurrentIPAddress = viewModel.ipModel.CurrentNetworkIFlist[cmbNetworkIF.SelectedIndex].IPV4Addr;
        }

        /// <summary>
        /// [x]ボタンを無効化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // The window handle exists by SourceInitialized but not yet in the constructor;
            // bRevert=false returns the window's own copy of the system menu, which may be
            // modified.
            var hWnd = new WindowInteropHelper((Window)sender).Handle; 
            IntPtr hMenu = GetSystemMenu(hWnd, false);
            RemoveMenu(hMenu, SC_CLOSE, MF_BYCOMMAND);
        }

        /// <summary>
        /// Applyボタンの有効/無効チェック
        /// </summary>
        private void CheckButtonApplyEnable()
        {
            if (viewModel.CurrentIPAddress == viewModel.NewIPAddress)
            {
                btnApply.IsEnabled = false;
            }
            else
            {
                btnApply.IsEnabled = true;
            }
        }

        /// <summary>
        /// Resetボタンの有効/無効チェック
        /// </summary>
        private void CheckButtonResetEnable()
        {
            // Reset turns on once the selected interface's displayed address differs from the
            // address recorded at startup.
            if (viewModel.ipModel.InitialNetworkIFlist[cmbNetworkIF.SelectedIndex].IPV4Addr == viewModel.CurrentIPAddress)
            {
                btnReset.IsEnabled = false;
            }
            else
            {
                btnReset.IsEnabled = true;
            }
        }

        /// <summary>
        /// ping実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConnect_Click(object sender, RoutedEventArgs e)
        {
            // CheckNWUConnect runs on the UI thread and blocks it, so the wait cursor stays until
            // the call returns.
            Mouse.OverrideCursor = Cursors.Wait;

            bool iRet = viewModel.ipModel.CheckNWUConnect(viewModel.NWUIPAddress);

            Mouse.OverrideCursor = null;
            if (iRet == true)
            {
                txtResult.Foreground = Brushes.Black;
                txtResult.Text = "OK";
            }
            else
            {
                txtResult.Foreground = Brushes.Red;
                txtResult.Text = "NG";
            }
        }

        /// <summary>
        /// IPアドレスのフォーマットチェック
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private bool CheckIPAddress(string ipAddress)
        {
            // Accepts whatever System.Net.IPAddress parses, including IPv6 text and short IPv4
            // forms such as '10.1'.
            return System.Net.IPAddress.TryParse(ipAddress, out var _);
        }

        /// <summary>
        /// 静的IPアドレスにセット
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            string strErr = string.Empty;

            // IPアドレスのフォーマットチェック
            if (!CheckIPAddress(viewModel.NewIPAddress))
            {
                // The model's strErrorInfo text is appended to the localized message.
                MessageBox.Show(IPAddressSetupView.Properties.Resources.IPFomatErroMsg + viewModel.ipModel.strErrorInfo, IPAddressSetupView.Properties.Resources.IPFormatError, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // IP変更
            if (!viewModel.ipModel.SetStaticIPAddress(viewModel.ipModel.CurrentNetworkIFlist[cmbNetworkIF.SelectedIndex], viewModel.NewIPAddress))
            {
                // 管理者権限の確認
                if (viewModel.ipModel.errorCode == 0x80070005)
                {
                    // 0x80070005 is the access-denied HRESULT; in that case no restore of the
                    // interface is attempted.
                    strErr = IPAddressSetupView.Properties.Resources.NeedAdmin;
                }
                else
                {
                    // Other codes are shown in hex, e.g. 0x80004005 becomes 'Error Code:80004005',
                    // and the selected interface is put back to its startup settings.
                    strErr = "Error Code:" + Convert.ToString(viewModel.ipModel.errorCode, 16);
                    viewModel.ipModel.SetInitialNetworkData(viewModel.ipModel.InitialNetworkIFlist[cmbNetworkIF.SelectedIndex]);
                }
                MessageBox.Show(IPAddressSetupView.Properties.Resources.ChangeIPFail + strErr, IPAddressSetupView.Properties.Resources.ChangeIP, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // 通信インターフェースの現在値を再取得
            viewModel.ipModel.GetCurrentNetworkIFInfo();

            // 通信インターフェースの現在値をあらためて取得
            string strCurrentIPAddress = viewModel.ipModel.CurrentNetworkIFlist[cmbNetworkIF.SelectedIndex].IPV4Addr;

            // IPアドレスが変更できたか確認
            if (strCurrentIPAddress == viewModel.NewIPAddress)
            {
                // Success is judged by re-reading the system: the refreshed address must equal the
                // requested one.
                MessageBox.Show(IPAddressSetupView.Properties.Resources.ChangeIPSuccess, IPAddressSetupView.Properties.Resources.ChangeIP, MessageBoxButton.OK, MessageBoxImage.Information);
                viewModel.CurrentIPAddress = strCurrentIPAddress;
            }
            else
            {

                MessageBox.Show(IPAddressSetupView.Properties.Resources.ChangeIPFail + viewModel.ipModel.strErrorInfo, IPAddressSetupView.Properties.Resources.ChangeIP, MessageBoxButton.OK, MessageBoxImage.Warning);
                // Returns without re-checking the buttons, so they keep their earlier states.
                return;
            }

            // Applyボタンの有効/無効を再チェック
            CheckButtonApplyEnable();

            // Resetボタンの有効/無効を再チェック
            CheckButtonResetEnable();
        }

        /// <summary>
        /// IPアドレスセットツールを終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // [OK] 新規IPアドレスが未反映の場合は警告
            if (!viewModel.ipModel.CurrentNetworkIFlist[cmbNetworkIF.SelectedIndex].IPV4Addr.Equals(viewModel.NewIPAddress))
            {
                // Compares the selected interface's address in the model's list, as last
                // refreshed, with the new address; the window closes only when they are equal.
                MessageBox.Show(IPAddressSetupView.Properties.Resources.NotImprementedMsg, IPAddressSetupView.Properties.Resources.NotImpremented, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // ViewModelのDispose
            viewModel.Dispose();

            // アプリケーションの設定の書き込み
            appSetting.WriteAppSettings();

            // ウィンドウを閉じる          
            this.Close();
        }

        /// <summary>
        /// IPアドレスセットツールを終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Stays true unless restoring some interface fails.
            bool allChangeBack = true;
            string strErrInterface = string.Empty;

            for (int i = 0;i < viewModel.ipModel.InitialNetworkIFlist.Count;i++)
            {
                // Every interface for which CheckNetworkIFChange(i) returns true is restored, not
                // just the selected one. Failures are collected one description per line, and the
                // window closes either way.
                if (viewModel.ipModel.CheckNetworkIFChange(i))
                {
                    if (!viewModel.ipModel.SetInitialNetworkData(viewModel.ipModel.InitialNetworkIFlist[i]))
                    {
                        allChangeBack = false;
                        strErrInterface = strErrInterface + viewModel.ipModel.InitialNetworkIFlist[i].Description + "\r\n";
                    }
                }
            }

            if (!allChangeBack)
            {
                MessageBox.Show(IPAddressSetupView.Properties.Resources.ResetSettingsFalid + strErrInterface, IPAddressSetupView.Properties.Resources.ResetSettings, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // ViewModelのDispose
            viewModel.Dispose();

            // アプリケーションの設定の書き込み
            appSetting.WriteAppSettings();

            // ウィンドウを閉じる
            this.Close();
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
             // On failure nothing is refreshed and the displayed address is kept.
             if (!viewModel.ipModel.SetInitialNetworkData(viewModel.ipModel.InitialNetworkIFlist[cmbNetworkIF.SelectedIndex]))
            {
                MessageBox.Show(IPAddressSetupView.Properties.Resources.ResetSettingsFalid, IPAddressSetupView.Properties.Resources.ResetSettings, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            MessageBox.Show(IPAddressSetupView.Properties.Resources.ChangeIPInitial , IPAddressSetupView.Properties.Resources.ChangeIP, MessageBoxButton.OK, MessageBoxImage.Information);

            // 通信インターフェースの現在値を再取得
            viewModel.ipModel.GetCurrentNetworkIFInfo();

            // 通信インターフェースの現在値をあらためて取得
            string strCurrentIPAddress = viewModel.ipModel.CurrentNetworkIFlist[cmbNetworkIF.SelectedIndex].IPV4Addr;

            // The displayed address comes from the refreshed list; if the restore took effect it
            // equals the startup address and Reset turns itself off.
            viewModel.CurrentIPAddress = strCurrentIPAddress;

            // Applyボタンの有効/無効を再チェック
            CheckButtonApplyEnable();

            // Resetボタンの有効/無効を再チェック
            CheckButtonResetEnable();
        }

        /// <summary>
        /// NewIPAddress is kept when switching interfaces, so Apply is judged against the newly
        /// selected interface's address from the last refreshed list.
        /// </summary>
        private void cmbNetworkIF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // 選択したIFの現在値IPアドレスを表示
            viewModel.CurrentIPAddress = viewModel.ipModel.CurrentNetworkIFlist[cmbNetworkIF.SelectedIndex].IPV4Addr;

            // Applyボタンの有効/無効を再チェック
            CheckButtonApplyEnable();

            // Resetボタンの有効/無効を再チェック
            CheckButtonResetEnable();
        }

        /// <summary>
        /// For an invalid address the message is shown and the button checks are skipped, so the
        /// buttons keep their earlier states.
        /// </summary>
        private void newIP_LostFocus(object sender, RoutedEventArgs e)
        {
            // IPアドレスのフォーマットチェック
            if (!CheckIPAddress(viewModel.NewIPAddress))
            {
                MessageBox.Show(IPAddressSetupView.Properties.Resources.IPFomatErroMsg + viewModel.ipModel.strErrorInfo, IPAddressSetupView.Properties.Resources.IPFormatError, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Applyボタンの有効/無効を再チェック
            CheckButtonApplyEnable();

            // Resetボタンの有効/無効を再チェック
            CheckButtonResetEnable();
        }

        /// <summary>
        /// ContentRendered comes after App.OnStartup has set the new address from the command line,
        /// so Apply's first state reflects that address.
        /// </summary>
        private void IPAddress_Setup_Tool_ZP_ContentRendered(object sender, EventArgs e)
        {
            // Applyボタンの有効/無効を再チェック
            CheckButtonApplyEnable();
        }
    }
}
