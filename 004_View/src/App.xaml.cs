/*
 * Starts the program. It reads the start mode and project file from the arguments, and for the
 * open modes loads the project into MTool. It then builds the Connector and the main window for
 * online or offline display; when online, it connects and reads the unit's settings before showing
 * the window. On exit it disconnects and writes the project file back. MTool, Connector and
 * ProjectFilePath are static, so the screens share this one model and connection.
 */
using System;
using System.Reflection;
using System.Windows;
using NLog;
using SJ144_NewSmartPC.Model.MonitorTool;
using View.Common.Enums;
using View.Common.Lib;
using View.Main.CommonItem;
using View.Main.Lib;
using View.Main.MainWindow;

namespace View
{
    /// <summary>
    /// The main program. Arguments: [mode] [project file], mode as in StartMode (0 Normal, 1
    /// CreateFileOnline, 2 CreateFileOffline, 3 OpenFileOnline, 4 OpenFileOffline); the file modes
    /// need the project file, which is written back on exit.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>ロガー</summary>
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>メッセージボックスのタイトル</summary>
        public static string AppName { get; } = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>モデル</summary>
        public static MonitorTool MTool { get; private set; }

        /// <summary>ネットワークユニットとの接続</summary>
        public static Connector Connector { get; private set; }

        /// <summary>起動引数のプロジェクトファイル (null in Normal mode)</summary>
        public static string ProjectFilePath { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // The model is created before the arguments are checked so that the open modes can
            // read the project file into it.
            MTool = new MonitorTool();

            StartMode mode = StartMode.Normal;
            if (e.Args.Length > 0)
            {
                // Example: "3" gives OpenFileOnline, while "9" or "x" fails TryParse or IsDefined
                // and the program stops with exit code 1; with no argument the mode stays Normal.
                if (!int.TryParse(e.Args[0], out int number) || !Enum.IsDefined(typeof(StartMode), number))
                {
                    AbnormalExit("App.OnStartup: unknown start mode " + e.Args[0]);
                    // Shutdown only asks the application to end. This return keeps the rest of the
                    // startup, and so the window, from running.
                    return;
                }
                mode = (StartMode)number;
            }
            logger.Info("Start {0}", mode);

            if (mode != StartMode.Normal)
            {
                if (e.Args.Length < 2)
                {
                    AbnormalExit("App.OnStartup: no project file");
                    return;
                }
                // The create modes only need the path, because their file is first written on
                // exit; only the open modes read it here.
                if ((mode == StartMode.OpenFileOnline || mode == StartMode.OpenFileOffline)
                    && !MTool.ReadProjectSettingFromFile(e.Args[1]))
                {
                    AbnormalExit("App.OnStartup: cannot read " + e.Args[1]);
                    return;
                }
                // The path is set only after every check has passed, so OnExit writes back only a
                // file that startup accepted.
                ProjectFilePath = e.Args[1];
            }

            // Example: modes 2 and 4 give offline, so the Connector is built with false and no
            // connection is tried.
            bool online = mode == StartMode.Normal || mode == StartMode.CreateFileOnline || mode == StartMode.OpenFileOnline;
            Connector = new Connector(online);
            var window = new View.Main.MainWindow.MainWindow();
            window.DataContext = new MainWindowViewModel(online ? EnumDisplayMode.Online : EnumDisplayMode.Offline);
            MainWindow = window;
            if (online)
            {
                // Connected once the screens listen to ConnectedChanged; the unit's settings give the
                // amp count and the amp types the screens show.
                ErrorType.ErrorTypeEnum error = Connector.ConnectByProject();
                // Unit settings are read only after a successful connect; a failed read is
                // reported as E0016. On any error the window is still shown.
                if (error == ErrorType.ErrorTypeEnum.None && !MTool.ReadNWUSettingFromSensor())
                {
                    error = ErrorType.ErrorTypeEnum.E0016;
                }
                if (error != ErrorType.ErrorTypeEnum.None)
                {
                    MiscLibrary.OutputError(error, MethodBase.GetCurrentMethod().Name, "Connect", true);
                }
            }

            window.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // The Connector is still null when startup stopped before it was built.
            Connector?.DisConnect();
            // A failed write is only logged, and the exit goes on.
            if (MTool != null && !string.IsNullOrEmpty(ProjectFilePath) && !MTool.WriteProjectSettingToFile(ProjectFilePath))
            {
                logger.Error("Cannot write {0}", ProjectFilePath);
            }
            logger.Info("Exit");
            base.OnExit(e);
        }

        /// <summary>
        /// 異常終了: logs and shows where, then ends the program.
        /// </summary>
        public static void AbnormalExit(string where)
        {
            logger.Fatal("Abnormal exit: {0}", where);
            MessageBox.Show(where, AppName, MessageBoxButton.OK, MessageBoxImage.Error);
            Current.Shutdown(1);
        }
    }
}
