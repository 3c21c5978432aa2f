/*
 * View model for the main window. Its three address strings forward to InputIPAddressViewModel
 * instances for the current, new and NWU addresses, and each raises change notifications under its
 * own name. The constructor creates the model and loads its startup and current interface lists
 * before it builds the sub-view-models and default addresses. Dispose releases the three
 * sub-view-models.
 */
using IPAddressSetup.BaseClass;
using IPAddressSetup.InputIPAddress;
using IPAddressSetupView.Properties;
using System;
using System.Windows.Controls;
using IPAddressSetupModel;

namespace IPAddressSetup
{
    /// <summary>
    /// Owns the model, the three address sub-view-models and the Apply and Reset buttons,
    /// which the constructor creates.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Public because MainWindow reaches the interface lists and network operations through
        /// this field directly.
        /// </summary>
        public IPAddressSetupModel.IPAddressSetupModel ipModel;

        #region インスタンス
        private InputIPAddressViewModel _ipAddressVM;
        private InputIPAddressViewModel _newIpAddressVM;
        private InputIPAddressViewModel _nwuIPAddressVM;
        /// <summary>
        /// ApplyIsEnabled and ResetIsEnabled keep their state on these Button objects, while
        /// MainWindow's handlers set btnApply and btnReset themselves.
        /// </summary>
        private Button _btnApplyVM;
        private Button _btnResetVM;
        #endregion

        #region プロパティ
        /// <summary>
        /// 通信インターフェースVM
        /// </summary>
        public InputIPAddressViewModel CurrentIPAddressVM
        {
            get { return _ipAddressVM; }
        }
        /// <summary>
        /// 新規IPアドレスVM
        /// </summary>
        public InputIPAddressViewModel NewIPAddressVM
        {
            get { return _newIpAddressVM; }
        }
        /// <summary>
        /// NWUIPアドレスVM
        /// </summary>
        public InputIPAddressViewModel NWUIPAddressVM
        {
            get { return _nwuIPAddressVM; }
        }
        /// <summary>
        /// Applyボタン
        /// </summary>
        public Button ApplyButtonVM
        {
            get { return _btnApplyVM; }
        }
        /// <summary>
        /// Resetボタン
        /// </summary>
        public Button RestButtonVM
        {
            get { return _btnResetVM; }
        }
        /// <summary>
        /// 現在値IPアドレス
        /// </summary>
        public string CurrentIPAddress
        {
            get { return _ipAddressVM.IPAddress; }
            set 
            { 
                // The wrapper raises PropertyChanged under its own name so that bindings to
                // CurrentIPAddress refresh; NewIPAddress and NWUIPAddress work the same way.
                _ipAddressVM.IPAddress = value;
                RaisePropertyChanged("CurrentIPAddress");
            }
        }
        /// <summary>
        /// 新しい設定IPアドレス
        /// </summary>
        public string NewIPAddress
        {
            get { return _newIpAddressVM.IPAddress; }
            set 
            { 
                _newIpAddressVM.IPAddress = value;
                RaisePropertyChanged("NewIPAddress");
            }
        }
        /// <summary>
        /// NWUのIPアドレス
        /// </summary>
        public string NWUIPAddress
        {
            get { return _nwuIPAddressVM.IPAddress; }
            set
            {
                _nwuIPAddressVM.IPAddress = value;
                RaisePropertyChanged("NWUIPAddress");
            }
        }
        /// <summary>
        /// Applyボタン有効/無効
        /// </summary>
        public bool ApplyIsEnabled
        {
            // ApplyIsEnabled and ResetIsEnabled read _btnApplyVM and _btnResetVM, which the
            // constructor creates.
            get { return _btnApplyVM.IsEnabled; }
            set
            {
                _btnApplyVM.IsEnabled = value;
                RaisePropertyChanged("ApplyIsEnabled");
            }
        }
        /// <summary>
        /// Resetボタン有効/無効
        /// </summary>
        public bool ResetIsEnabled
        {
            get { return _btnResetVM.IsEnabled; }
            set
            {
                _btnResetVM.IsEnabled = value;
                RaisePropertyChanged("ResetIsEnabled");
            }
        }
        #endregion

        // コンストラクタ
        public MainWindowViewModel()
        {
            // The startup list is what Reset and Cancel restore to, and the current list is the
            // one MainWindow re-reads after each change.
            ipModel = new IPAddressSetupModel.IPAddressSetupModel();

            // 通信インターフェースの初期値取得
            ipModel.GetInitialNetworkInfo();

            // 通信インターフェースの現在値取得
            ipModel.GetCurrentNetworkIFInfo();

            _ipAddressVM = new InputIPAddressViewModel();
            // The current address is display-only.
            _ipAddressVM.ControlStatus = Enums.EnumControlStatus.ReadOnly;

            // Assigning the sub-view-model's own value back leaves it unchanged but raises the
            // notification; the new and NWU addresses do the same before their defaults are set.
            CurrentIPAddress = _ipAddressVM.IPAddress;

            _newIpAddressVM = new InputIPAddressViewModel();

            NewIPAddress = _newIpAddressVM.IPAddress;

            // Default new address, which App.OnStartup replaces when an address argument is given.
            NewIPAddress = "192.168.250.200";

            _nwuIPAddressVM = new InputIPAddressViewModel();

            NWUIPAddress = _nwuIPAddressVM.IPAddress;

            // Default ping target for btnConnect_Click; it is also replaced from the command line.
            NWUIPAddress = "192.168.250.1";

            _btnApplyVM = new Button();
            _btnResetVM = new Button();

        }

        #region Dispose
        protected virtual void Dispose(bool disposing)
        {
            // The sub-view-models are released only on the explicit Dispose path.
            if (disposing)
            {
                // インスタンスを破棄
                _ipAddressVM.Dispose();
                _newIpAddressVM.Dispose();
                _nwuIPAddressVM.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
