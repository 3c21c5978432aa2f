/*
 * Builds MainWindow, seeds its NWU and new addresses from the second command-line argument when
 * one is present, and shows the window.
 */
using IPAddressSetup.InputIPAddress;
using System.Windows;

namespace IPAddressSetup
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            MainWindow window = new MainWindow();

            // 起動オプション(IPアドレス)がある場合
            if (e.Args.Length > 1)
            {
                // 文字数チェック
                if (e.Args[1].Length > 15)
                {
                    return;
                }

                window.viewModel.NWUIPAddress = e.Args[1];
                window.viewModel.NewIPAddress = e.Args[1];

                // 起動オプションのIPアドレスにより、第４オクテットを変更
                if (window.viewModel.NWUIPAddressVM.Seg04Str != "200")
                {
                    window.viewModel.NewIPAddressVM.Seg04Str = "200";
                }
                else
                {
                    window.viewModel.NewIPAddressVM.Seg04Str = "100";
                }
            }

            window.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);
        }
    }
}
