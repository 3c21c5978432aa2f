using System;
using System.Threading.Tasks;
using System.Windows;
using View.Charts.GraphMain;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;
using View.Common.Lib;
using View.Main.CommonItem;

namespace View.Main.MainWindow
{
    /// <summary>
    /// The main window: online/offline mode, the page shown (EnumModeDisplay) and the dimming
    /// while a dialog is open. Project and Monitor have no screen.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase, IDisposable
    {
        private EnumModeDisplay _modeDisplay = EnumModeDisplay.None;
        private object _currentPage;
        private double _contentOpacity = 1.0;
        private bool _isGraphDrawing;
        private bool _isChanging;
        private readonly GraphMainViewModel _graphMainVM;
        private readonly GraphMain _graphMain;
        private DelegateCommand<string> _changeModeCommand;

        public MainWindowViewModel(EnumDisplayMode displayMode)
        {
            DisplayMode = displayMode;

            _graphMainVM = new GraphMainViewModel();
            _graphMainVM.GraphDrawStatusChanged += GraphDrawStatusChangeReached;
            _graphMain = new GraphMain { DataContext = _graphMainVM };
        }

        /// <summary>計測モード</summary>
        public EnumDisplayMode DisplayMode { get; }

        /// <summary>ウィンドウタイトル</summary>
        public string Title
        {
            get { return App.AppName + " - " + DisplayMode; }
        }

        /// <summary>表示中の画面</summary>
        public EnumModeDisplay ModeDisplay
        {
            get { return _modeDisplay; }
            private set { SetProperty(ref _modeDisplay, value); }
        }

        /// <summary>表示中の画面のビュー</summary>
        public object CurrentPage
        {
            get { return _currentPage; }
            private set { SetProperty(ref _currentPage, value); }
        }

        /// <summary>画面の不透明度 (dimmed while a dialog is open)</summary>
        public double ContentOpacity
        {
            get { return _contentOpacity; }
            private set { SetProperty(ref _contentOpacity, value); }
        }

        /// <summary>画面切替コマンド (parameter: an EnumModeDisplay name, Graph or Setting)</summary>
        public DelegateCommand<string> ChangeModeCommand
        {
            get
            {
                return _changeModeCommand ?? (_changeModeCommand = new DelegateCommand<string>(
                    p => ChangeMode((EnumModeDisplay)Enum.Parse(typeof(EnumModeDisplay), p)), p => !_isChanging));
            }
        }

        /// <summary>
        /// バックグラウンドを非アクティブ化する
        /// </summary>
        public void SetDeactivate()
        {
            ContentOpacity = 0.5;
        }

        /// <summary>
        /// バックグラウンドをアクティブ化する
        /// </summary>
        public void SetActivate()
        {
            ContentOpacity = 1.0;
        }

        /// <summary>
        /// 画面切替: leaves the current page (stopping its drawing, after confirmation while it
        /// draws) and loads the new one.
        /// </summary>
        public async void ChangeMode(EnumModeDisplay mode)
        {
            if (mode == ModeDisplay || _isChanging)
            {
                return;
            }
            if (_isGraphDrawing
                && MiscLibrary.ShowYesNoMessageBox(ErrorType.ErrorTypeEnum.I0020, false) != MessageBoxResult.Yes)
            {
                return;
            }

            _isChanging = true;
            try
            {
                await LeavePageAsync();

                switch (mode)
                {
                    case EnumModeDisplay.Graph:
                        CurrentPage = _graphMain;
                        _graphMainVM.Load();
                        break;
                    case EnumModeDisplay.Setting:
                        // The Setting screen (Settings/**) is hosted here.
                        CurrentPage = null;
                        break;
                    default:
                        CurrentPage = null;
                        break;
                }
                ModeDisplay = mode;
                App.logger.Info("Select {0}", mode);
            }
            catch (Exception ex)
            {
                MiscLibrary.OutputExceptionError(ex);
            }
            finally
            {
                _isChanging = false;
            }
        }

        /// <summary>
        /// 表示中の画面を終了する: stops drawing, waits until it has stopped, saves the display
        /// setting.
        /// </summary>
        public async Task LeavePageAsync()
        {
            switch (ModeDisplay)
            {
                case EnumModeDisplay.Graph:
                    _graphMainVM.Unload();
                    // Unload saves and resets the displays 500 ms after stopping.
                    await Task.Delay(600);
                    while (!_graphMainVM.IsUnloadFinish())
                    {
                        await Task.Delay(100);
                    }
                    _graphMainVM.UpdateSetting();
                    break;
                default:
                    break;
            }
        }

        private void GraphDrawStatusChangeReached(object sender, GraphDrawEventArgs e)
        {
            _isGraphDrawing = e.GraphStatus != DrawGraphStatus.EnumDrawGraphStatus.Stop;
        }

        public void Dispose()
        {
            _graphMainVM.GraphDrawStatusChanged -= GraphDrawStatusChangeReached;
            _graphMainVM.Dispose();
        }
    }
}
