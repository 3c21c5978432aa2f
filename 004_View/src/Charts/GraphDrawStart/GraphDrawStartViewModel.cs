/*
 * Backs the dialog that collects log output settings before graph drawing starts. Init copies an
 * OutputLogSettings into bindable properties, and the window's commands call update or cancel.
 * update closes the window with DialogResult true only when CheckData accepts the input. Init sets
 * IsCancel true and only a successful update sets it false. The constructor picks advice texts for
 * the display language, and SetAdvice combines them into SpecInfoText depending on
 * PermitOutputLogArray. CheckData validates in a fixed order and stops at the first problem,
 * showing one message for it.
 */
using System;
using System.Runtime.CompilerServices;
using View.Common.BaseClass;
using View.Common.Enums;
using View.Common.Lib;
using View.Main.Lib;
using System.Reflection;
using System.Windows;
using SJ144_NewSmartPC.Model.ChartSettings;

namespace View.Charts.GraphDrawStart
{
    public class GraphDrawStartViewModel : ViewModelBase, IDisposable
    {
        private bool _outputLog;
        private string _outputLogFolder;
        private bool _isUseDefaultFolder;
        private string _measuredLogFile;
        private string _featureLogFile;
        private string _differenceLogFile;
        private string _logMemo;
        private bool _isCancel;

        private DelegateCommand<Window> _setLogFolderCommand;
        private DelegateCommand<Window> _updateCommand;
        private DelegateCommand<Window> _cancelCommand;
        /// <summary>
        /// Set only in Init, from whether the feature file name was non-empty. CheckData validates
        /// and compares the feature name only while this is true; the next flag plays the same role
        /// for the difference file.
        /// </summary>
        private bool _useFeatureLogFile;
        private bool _userDiffrenceLogFile;
        private string _adviceLog;
        private string _adviceSpec;

        public bool OutputLog
        {
            get { return _outputLog; }
            set
            {
                _outputLog = value;
                RaisePropertyChanged("OutputLog");
            }
        }

        public string OutputLogFolder
        {
            get { return _outputLogFolder; }
            set
            {
                _outputLogFolder = value;
                RaisePropertyChanged("OutputLogFolder");
            }
        }

        public bool IsUseDefaultFolder
        {
            get { return _isUseDefaultFolder; }
            set
            {
                _isUseDefaultFolder = value;
                RaisePropertyChanged("IsUseDefaultFolder");
            }
        }

        public string MeasuredLogFile
        {
            get { return _measuredLogFile; }
            set
            {
                _measuredLogFile = value;
                RaisePropertyChanged("MeasuredLogFile");
            }
        }

        public string FeatureLogFile
        {
            get { return _featureLogFile; }
            set
            {
                _featureLogFile = value;
                RaisePropertyChanged("FeatureLogFile");
            }
        }

        public string DifferenceLogFile
        {
            get { return _differenceLogFile; }
            set
            {
                _differenceLogFile = value;
                RaisePropertyChanged("DifferenceLogFile");
            }
        }

        public string LogMemo
        {
            get { return _logMemo; }
            set
            {
                _logMemo = value;
                RaisePropertyChanged("LogMemo");
            }
        }

        public bool IsCancel
        {
            get { return _isCancel; }
            set
            {
                _isCancel = value;
                RaisePropertyChanged("IsCancel");
            }
        }
        /// <summary>
        /// Both arrays are created with TAB_MAX (4) entries; replacing them through the setters
        /// changes what CheckData and SetAdvice loop over.
        /// </summary>
        public string[] TabInfoArray { get; set; }
        public bool[] PermitOutputLogArray { get; set; }

        /// <summary>
        /// While true, CheckData demands at least one true entry in PermitOutputLogArray.
        /// </summary>
        public bool UseOutputTabSelect { get; set; }

        /// <summary>
        /// Set only by SetAdvice, which raises the change notification itself.
        /// </summary>
        public string SpecInfoText { get; private set; }

        public DelegateCommand<Window> SetLogFolderCommand
        {
            get
            {
                // Each command is created on first access and then reused. Its can-execute check
                // always returns true, so the command is always enabled.
                if (_setLogFolderCommand == null)
                {
                    _setLogFolderCommand = new DelegateCommand<Window>(win => setLogFolder(win),
                                                                       win => isCanSetLogFolder(win));
                }

                return _setLogFolderCommand;
            }
        }

        public DelegateCommand<Window> UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new DelegateCommand<Window>(win => update(win), win => isCanUpdate(win));
                }

                return _updateCommand;
            }
        }

        public DelegateCommand<Window> CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new DelegateCommand<Window>(win => cancel(win), win => isCanCancel(win));
                }

                return _cancelCommand;
            }
        }

        public GraphDrawStartViewModel()
        {
            this.UseOutputTabSelect = true;
            this.TabInfoArray = new string[TAB_MAX];
            this.PermitOutputLogArray = new bool[TAB_MAX];

            // A language not listed leaves both advice strings null. SetAdvice then yields null,
            // or just two line feeds when every tab is permitted.
            switch (LanguageController.GetLanguage())
            {
                case LanguageController.EnumDispLanguage.en_US:
                    this._adviceSpec = View.Properties.Resources.SpecAdvice_En;
                    this._adviceLog = View.Properties.Resources.LogAdvice_En;
                    break;

                case LanguageController.EnumDispLanguage.ja_JP:
                    this._adviceSpec = View.Properties.Resources.SpecAdvice_Jp;
                    this._adviceLog = View.Properties.Resources.LogAdvice_Jp;
                    break;

                case LanguageController.EnumDispLanguage.zh_CN:
                    this._adviceSpec = View.Properties.Resources.SpecAdvice_Zh_CN;
                    this._adviceLog = View.Properties.Resources.LogAdvice_Zh_CN;
                    break;

                case LanguageController.EnumDispLanguage.ko_KR:
                    this._adviceSpec = View.Properties.Resources.SpecAdvice_Ko_KR;
                    this._adviceLog = View.Properties.Resources.LogAdvice_Ko_KR;
                    break;

                case LanguageController.EnumDispLanguage.de_DE:
                    this._adviceSpec = View.Properties.Resources.SpecAdvice_De_De;
                    this._adviceLog = View.Properties.Resources.LogAdvice_De_De;
                    break;

                case LanguageController.EnumDispLanguage.es_ES:
                    this._adviceSpec = View.Properties.Resources.SpecAdvice_Es_Es;
                    this._adviceLog = View.Properties.Resources.LogAdvice_Es_Es;
                    break;
            }

            // Every PermitOutputLogArray entry is still false here, so SpecInfoText starts out as
            // the log advice only.
            this.SetAdvice();
        }

        public void Init(OutputLogSettings outputLogSettings)
        {
            this.OutputLog = outputLogSettings.OutputLogFlag;
            this.OutputLogFolder = outputLogSettings.OutputLogDir;
            this.IsUseDefaultFolder = outputLogSettings.UseDefaultFlag;
            this.MeasuredLogFile = outputLogSettings.MeasuredLogFileName;
            this.FeatureLogFile = outputLogSettings.StatisticsLogFileName;
            this.DifferenceLogFile = outputLogSettings.MasterDifferenceLogFileName;
            this.LogMemo = outputLogSettings.HeaderComment;
            // Starting as true means any way of closing the window other than a successful update
            // reads as a cancel.
            this.IsCancel = true;
            // An empty feature or difference file name switches that file out of validation,
            // including the duplicate-name check.
            this._useFeatureLogFile = !string.IsNullOrEmpty(this.FeatureLogFile) ? true : false;
            this._userDiffrenceLogFile = !string.IsNullOrEmpty(this.DifferenceLogFile) ? true : false;
        }

        public bool CheckData()
        {
            bool retVal = false;
            // With logging off nothing else is validated and the dialog is accepted.
            if (!this.OutputLog)
            {
                retVal = true;
                return retVal;

            }
            if (this.UseOutputTabSelect == true)
            {
                bool hasOutputTab = false;
                foreach (bool v in this.PermitOutputLogArray)
                {
                    if (v == true)
                    {
                        hasOutputTab = true;
                    }
                }
                if (hasOutputTab == false)
                {
                    MiscLibrary.ShowInformationMessageBox(ErrorType.ErrorTypeEnum.I0037);
                    return retVal;
                }
            }
            // From here on, each failing branch shows one message and leaves retVal false; only
            // the innermost else accepts.
            if (string.IsNullOrEmpty(this.OutputLogFolder))
            {
                MiscLibrary.OutputError(
                    ErrorType.ErrorTypeEnum.E0010, MethodBase.GetCurrentMethod().Name, "OutputLogFolder  Invalid", true);
            }
            else if (!FileSystemLibrary.CanMakeFileOnFolder(this.OutputLogFolder))
            {
                MiscLibrary.OutputError(
                    ErrorType.ErrorTypeEnum.E0031, MethodBase.GetCurrentMethod().Name,
                    "OutputLogFolder  Invalid", true, this.OutputLogFolder);
            }

            else
            {
                // NeedFreeSpace is treated as megabytes, and 0 falls back to
                // DEFAULT_AVAILABLE_FREESPACE. For example 500 becomes 500 × 1024² = 524,288,000
                // bytes for the free-space check.
                long needFreeSpace = ConfigLib.GetConfigurationAsInt("NeedFreeSpace");
                if (needFreeSpace == 0)
                {
                    needFreeSpace = ConfigLib.DEFAULT_AVAILABLE_FREESPACE;
                }

                if (!FileSystemLibrary.HasFreeSpaceInDisk(this.OutputLogFolder, (long)(needFreeSpace * Math.Pow(1024, 2))))
                {
                    // Only the first character of the folder is passed to the message, which for a
                    // path such as C:\logs is the drive letter.
                    MiscLibrary.ShowWarningMessageBox(
                        ErrorType.ErrorTypeEnum.W0023, this.OutputLogFolder.Substring(0, 1));
                }
                else if (!FileSystemLibrary.IsValidStringForFileName(this.MeasuredLogFile, false))
                {
                    // The measured file name is validated unconditionally; the feature and
                    // difference names only when their flags from Init are set.
                    MiscLibrary.ShowWarningMessageBox(
                        ErrorType.ErrorTypeEnum.W0026, View.Properties.Resources.GraphDrawStart_MeasuredFile);
                }
                else if (this._useFeatureLogFile && !FileSystemLibrary.IsValidStringForFileName(this.FeatureLogFile, false))
                {
                    MiscLibrary.ShowWarningMessageBox(
                        ErrorType.ErrorTypeEnum.W0026, View.Properties.Resources.GraphDrawStart_FeatureFile);
                }
                else if (this._userDiffrenceLogFile && !FileSystemLibrary.IsValidStringForFileName(this.DifferenceLogFile, false))
                {
                    MiscLibrary.ShowWarningMessageBox(
                        ErrorType.ErrorTypeEnum.W0026, View.Properties.Resources.GraphDrawStart_DiffrenceFile);
                }
                else
                {
                    // Flags any two enabled names that CompareTo finds equal. For example,
                    // measured "log" with feature "log" is rejected, while an empty difference
                    // name never takes part because its flag is off.
                    bool checkLogFileName = false;
                    if (this._useFeatureLogFile && this.MeasuredLogFile.CompareTo(this.FeatureLogFile) == 0)
                    {
                        checkLogFileName = true;
                    }
                    if (this._userDiffrenceLogFile && this.MeasuredLogFile.CompareTo(this.DifferenceLogFile) == 0)
                    {
                        checkLogFileName = true;
                    }
                    if (this._useFeatureLogFile && this._userDiffrenceLogFile && this.DifferenceLogFile.CompareTo(this.FeatureLogFile) == 0)
                    {
                        checkLogFileName = true;
                    }

                    if (checkLogFileName)
                    {
                        MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0018);
                    }
                    else
                    {
                        // Counts line feeds, so the memo may have at most MEMO_MAX_LINE lines.
                        // Four line feeds (five lines) pass, and five line feeds (six lines) show
                        // W0019. LogMemo must not be null when this is reached.
                        int newLineCount = 0;
                        foreach (char word in this.LogMemo)
                        {
                            if (word == '\n')
                            {
                                newLineCount++;
                            }
                        }

                        if (newLineCount >= MEMO_MAX_LINE)
                        {
                            MiscLibrary.ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0019, MEMO_MAX_LINE.ToString());
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        #region Dispose関連

        private readonly int MEMO_MAX_LINE = 5;
        private static readonly int TAB_MAX = 4;
        private bool _disposedValue = false;
        // This code added to correctly implement the disposable pattern.

        protected virtual void Dispose(bool disposing)
        {
            // Only records that disposal happened; neither path releases anything.
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            // This code added to correctly implement the disposable pattern.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private void setLogFolder(Window window)
        {
            // Uses the Windows Forms folder browser, opened at the current folder. OutputLogFolder
            // changes only when the user confirms with OK, so cancelling keeps the old value.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.ShowNewFolderButton = true;

            folderBrowserDialog.SelectedPath = this.OutputLogFolder;
            var result = folderBrowserDialog.ShowDialog();

            if (System.Windows.Forms.DialogResult.OK == result)
            {
                this.OutputLogFolder = folderBrowserDialog.SelectedPath;
            }
        }

        private bool isCanSetLogFolder(Window window)
        {
            return true;
        }

        private void update(Window window)
        {
            // A failed check leaves the window open and IsCancel unchanged, so the user can
            // correct the input after the message.
            if (CheckData())
            {
                window.DialogResult = true;
                this.IsCancel = false;
                window.Close();
            }
        }

        private bool isCanUpdate(Window window)
        {
            return true;
        }

        private void cancel(Window window)
        {
            // Asks for confirmation first; answering No keeps the dialog open and changes nothing.
            if (System.Windows.MessageBoxResult.Yes ==
                System.Windows.MessageBox.Show(View.Properties.Resources.I0013, App.AppName, MessageBoxButton.YesNo))
            {
                this.IsCancel = true;
                window.DialogResult = false;
                window.Close();
            }
        }

        private bool isCanCancel(Window window)
        {
            return true;
        }

        /// <summary>
        /// Example: with all four tabs permitted, SpecInfoText is the log advice, a blank line and
        /// the spec advice; if any entry is false, only the log advice is shown. An empty array
        /// counts as all permitted, since the loop never runs.
        /// </summary>
        public void SetAdvice()
        {
            bool useSpecInfo = true; // ターゲットタブ全設定状態ならtrue.
            foreach (var v in this.PermitOutputLogArray)
            {
                if (v == false)
                {
                    useSpecInfo = false;
                }
            }
            if (useSpecInfo)
            {
                this.SpecInfoText = this._adviceLog + "\n\n" + this._adviceSpec;
            }
            else
            {
                this.SpecInfoText = this._adviceLog;
            }
            // SpecInfoText has a private auto-setter without notification, so the change is
            // announced here for bindings.
            RaisePropertyChanged("SpecInfoText");
        }
    }
}
