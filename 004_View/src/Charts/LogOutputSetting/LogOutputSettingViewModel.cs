/*
 * Backs the log output settings dialog. It holds the chosen output folder and per-tab arrays for
 * TAB_MAX tabs, and its commands browse for a folder, accept or cancel. Init sets the starting
 * folder. Accepting with an empty folder shows error E0010 and leaves the dialog open; otherwise
 * the dialog closes with DialogResult true.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using FileSystemLibrary = View.Common.Lib.FileSystemLibrary;
using MiscLibrary = View.Common.Lib.MiscLibrary;
using View.Common.BaseClass;
using View.Common.Enums;

namespace View.Charts.LogOutputSetting;

public class LogOutputSettingViewModel : ViewModelBase, IDisposable
{
    private string _outputLogFolder;

    /// <summary>
    /// TabInfoArray and PermitOutputLogArray are both sized to this, one slot per tab.
    /// </summary>
    private const int TAB_MAX = 4;
    private DelegateCommand<Window> _setLogFolderCommand;
    private DelegateCommand<Window> _updateCommand;
    private DelegateCommand<Window> _cancelCommand;
    private string _initedLogFolder;
    private bool _disposedValue;

    public string OutputLogFolder
    {
        get { return _outputLogFolder; }
        set
        {
            _outputLogFolder = value;
            RaisePropertyChanged("OutputLogFolder");
        }
    }

    public string[] TabInfoArray { get; set; }
    public bool[] PermitOutputLogArray { get; set; }
    public Visibility TabSelectVisibility { get; set; }

    public DelegateCommand<Window> SetLogFolderCommand
    {
        get
        {
            if (_setLogFolderCommand == null)
            {
                // Each command is created on first access, and all three can-execute delegates
                // return true, so the commands are always enabled.
                _setLogFolderCommand = new DelegateCommand<Window>((win) => setLogFolder((Window)win), (win) => isCanSetLogFolder());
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
                _updateCommand = new DelegateCommand<Window>((win) => update((Window)win), (win) => isCanUpdate());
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
                _cancelCommand = new DelegateCommand<Window>((win) => cancel((Window)win), (win) => isCanCancel());
            }

            return _cancelCommand;
        }
    }

    public LogOutputSettingViewModel()
    {
        _initedLogFolder = "";

        OutputLogFolder = "";

        TabSelectVisibility = Visibility.Visible;

        TabInfoArray = new string[TAB_MAX];
        PermitOutputLogArray = new bool[TAB_MAX];
    }

    public void Init(string folder)
    {
        OutputLogFolder = folder;

        _initedLogFolder = folder;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            _disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void setLogFolder(Window window)
    {
        // Uses the Windows Forms folder browser, opened at the current folder; only OK replaces
        // OutputLogFolder, and the dialog is disposed after it closes.
        var fbd = new FolderBrowserDialog();
        fbd.ShowNewFolderButton = true;
        fbd.SelectedPath = OutputLogFolder;
        if (DialogResult.OK == fbd.ShowDialog())
        {
            OutputLogFolder = fbd.SelectedPath;
        }

        fbd.Dispose();
    }

    private bool isCanSetLogFolder()
    {
        return true;
    }

    private void update(Window window)
    {
        // An empty folder reports error E0010 and returns without closing the window, so the user
        // can still pick a folder.
        if (OutputLogFolder == "")
        {
            MiscLibrary.OutputError(ErrorType.ErrorTypeEnum.E0010, MethodBase.GetCurrentMethod().Name, "update", true);
            return;
        }

        // Setting DialogResult to true makes the caller's ShowDialog return true.
        window.DialogResult = true;
        window.Close();
    }

    private bool isCanUpdate()
    {
        return true;
    }

    private void cancel(Window window)
    {
        // In WPF, setting DialogResult on a window shown with ShowDialog closes it, and ShowDialog
        // then returns false.
        window.DialogResult = false;
    }

    private bool isCanCancel()
    {
        return true;
    }
}
