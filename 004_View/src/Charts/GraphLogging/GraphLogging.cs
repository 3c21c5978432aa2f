/*
 * Writes graph data rows to CSV log files, one GraphLogging per output stream. The expected order
 * is SetLoggingInfo, then InitLogHedder and AddLogHedder for the header lines, then StartOutputLog
 * to check disk space and open a timestamped file. After that, OutputLog is called for each row,
 * and ExitOutputLog or Dispose closes the file. Each file starts with the stored header lines and
 * is replaced by a new file after MAX_ROWS data rows. Any failure sets _hasError, which blocks
 * writing until ResetError or a normal ExitOutputLog; errors reported through LogController also
 * stop every other registered logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using View.Common.Lib;
using FileSystemLibrary = View.Common.Lib.FileSystemLibrary;
using MiscLibrary = View.Common.Lib.MiscLibrary;
using View.Common.BaseClass;
using View.Common.DataStruct;
using View.Common.Enums;

namespace View.Charts.GraphLogging;

public class GraphLogging : IDisposable
{
    /// <summary>
    /// Number of data rows per file before OutputLog rolls over to a new file; header lines are not
    /// counted.
    /// </summary>
    private static readonly int MAX_ROWS = 100000;

    /// <summary>
    /// Filled with folder, identifier, tab name, channel and timestamp; for example folder Logs,
    /// identifier Trend, tab A and channel 2 give Logs\Trend_A_CH2_&lt;timestamp&gt;.csv.
    /// </summary>
    private static readonly string LOGFILE_FORMAT_TAB = "{0}\\{1}_{2}_CH{3}_{4}.csv";

    private static readonly string LOGFILE_FORMAT_SIMPLE = "{0}\\{1}_{2}.csv";

    private string _identifer;
    private int _channelNumber;
    private string _logFolder;
    private string _tabName;
    private StreamWriter _logWriter;

    /// <summary>
    /// Set by any failure; while true, isAbleOutputLog refuses and OutputLog skips writing.
    /// </summary>
    private bool _hasError;

    public bool IsOpen { get; private set; }
    public string LogFilePath { get; private set; }

    public int LogCount { get; private set; }

    /// <summary>
    /// Captured once when the type is initialized; number formatting and the field separator both
    /// come from this one culture.
    /// </summary>
    private static readonly System.Globalization.CultureInfo LOG_CULTURE = System.Globalization.CultureInfo.CurrentCulture;

    public static string SEPARATOR
    {
        get { return GraphLogging._sep; }
    }

    private static readonly string _sep = LOG_CULTURE.TextInfo.ListSeparator;    

    /// <summary>
    /// Required free disk space in units of 1024×1024 bytes; it is converted to bytes in
    /// isAbleOutputLog.
    /// </summary>
    private int _needFreeSpace { get; set; }

    private List<string> _logHedderInfo { get; set; }

    public GraphLogging(GraphType.EnumGraphType graphType)
    {
        IsOpen = false;

        //ディスク空き容量
        _needFreeSpace = ConfigLib.GetConfigurationAsInt("NeedFreeSpace");
        // A configured value of 0 falls back to the library default.
        if (_needFreeSpace == 0)
        {
            _needFreeSpace = ConfigLib.DEFAULT_AVAILABLE_FREESPACE;
        }

        LogCount = 0;

        _hasError = false;

        // Registering with the controller lets a disk or write error in any logger stop this one
        // as well.
        LogController.GetInstance().AddGraphLogging(this);
    }

    public void SetLoggingInfo(int channelNumber, string logFolder, string identifer, string tabName)
    {
        _channelNumber = channelNumber;

        _logFolder = logFolder;

        _tabName = tabName;

        _identifer = identifer;
    }

    /// <summary>
    /// グラフ表示情報の表示内容の書き込み作業用の初期化
    /// </summary>
    public void InitLogHedder()
    {
        _logHedderInfo = new List<string>();
    }

    /// <summary>
    /// グラフ表示情報の書き込み作業用にデータを追加する
    /// </summary>
    /// <param name="logHedder"></param>
    public void AddLogHedder(string logHedder)
    {
        try
        {
            // If InitLogHedder has not been called, the list is null; the resulting exception is
            // caught here and sets the error flag.
            _logHedderInfo.Add(logHedder);
        }
        catch (Exception exception)
        {
            MiscLibrary.OutputExceptionError(exception, null);
            _hasError = true;
        }
    }

    /// <summary>
    /// ログ出力有効判断及びログファイルオープン
    /// </summary>
    /// <returns></returns>
    public bool StartOutputLog()
    {
        bool ret = false;

        try
        {
            // The free-space check runs before the path is built, so no file is created when space
            // is short.
            if (isAbleOutputLog() == true)
            {
                setLogFilePath();

                ret = openLogFile();
            }
        }
        catch (Exception exception)
        {
            MiscLibrary.OutputExceptionError(exception, null);
            _hasError = true;

            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// ログ出力
    /// 正常：True
    /// 異常：False
    /// </summary>
    /// <param name="logDetail"></param>
    /// <returns></returns>
    public bool OutputLog(string logDetail, out bool isLogSwitch, out int rowCount)
    {
        // rowCount starts as the data-row count alone and becomes header plus data rows only after
        // a successful write.
        isLogSwitch = false;

        rowCount = LogCount;

        // A closed or failed logger reports success, so callers keep running; the error was
        // already reported when the flag was set.
        if (IsOpen == false || _hasError == true)
        {
            return true;
        }

        try
        {
            if (isAbleOutputLog() == false)
            {
                closeLogFile();
                return false;
            }

            // Rollover: after 100000 data rows the file is closed and a new timestamped path is
            // opened, which rewrites the header and resets LogCount to 0. isLogSwitch tells the
            // caller that the file changed.
            if (MAX_ROWS <= LogCount)
            {
                closeLogFile();
                setLogFilePath();

                if (openLogFile() == false)
                {
                    return false;
                }

                isLogSwitch = true;
            }

            _logWriter.WriteLine(logDetail);

            LogCount++;
            // For example, with 3 header lines the first data row gives rowCount 4.
            rowCount = _logHedderInfo.Count + LogCount;
        }
        catch (Exception exception)
        {
            closeLogFile();
            MiscLibrary.OutputExceptionError(exception, null);

            LogController.GetInstance().ShowMessage(string.Format(View.Properties.Resources.W0009, LogFilePath), true);
            _hasError = true;

            return false;
        }

        return true;
    }

    /// <summary>
    /// ログ出力 終了処理（通常終了：False エラー終了：True）
    /// リフレッシュ終了時にはFalse　エラーのない終了がlotout可能状態なのでリフレッシュ終了時リセット状態にする
    /// </summary>
    /// <param name="byError"></param>
    public void ExitOutputLog(bool byError = false)
    {
        closeLogFile();
        // A normal exit clears the error flag so the next StartOutputLog can proceed; an error
        // exit keeps logging blocked.
        _hasError = byError;
    }

    /// <summary>
    /// エラー状態のリセット
    /// エラー終了状態から、WAVE INSEP再起動せず、設定を変更した場合呼ぶ
    /// </summary>
    public void ResetError()
    {
        _hasError = false;
    }


    private void setLogFilePath()
    {
        // The millisecond timestamp gives each file its own name, rollover files included, unless
        // two are created within the same millisecond.
        if (string.IsNullOrEmpty(_tabName))
            LogFilePath = string.Format(LOGFILE_FORMAT_SIMPLE, _logFolder, _identifer, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
        else
            LogFilePath = string.Format(LOGFILE_FORMAT_TAB, _logFolder, _identifer, _tabName, _channelNumber, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
    }

    private bool openLogFile()
    {
        try
        {
            // append is false, so an existing file at the path is overwritten; AutoFlush pushes
            // every line to disk as it is written.
            _logWriter = new StreamWriter(LogFilePath, false, System.Text.Encoding.UTF8);
            _logWriter.AutoFlush = true;
        }
        catch (Exception exception)
        {
            MiscLibrary.OutputExceptionError(exception, null);
            IsOpen = false;
            _hasError = true;
            LogController.GetInstance().ShowMessage(string.Format(View.Properties.Resources.W0008, LogFilePath), true);
            return false;
        }

        try
        {
            // The header lines are written at the top of every file, rollover files included.
            foreach (string text in _logHedderInfo)
            {
                _logWriter.WriteLine(text);
            }
        }
        catch (Exception exception)
        {
            closeLogFile();
            MiscLibrary.OutputExceptionError(exception, null);

            _hasError = true;
            LogController.GetInstance().ShowMessage(string.Format(View.Properties.Resources.W0009, LogFilePath), true);
            return false;
        }

        // Only a file that opened and received its header marks the logger open and resets the
        // data-row count.
        IsOpen = true;
        LogCount = 0;

        return true;
    }

    private bool isAbleOutputLog()
    {
        bool ret = false;

        try
        {
            if (_hasError == false)
            {
                // The cast makes the multiplication 64-bit; for example 500 becomes 524,288,000
                // bytes.
                long needDiskSize = _needFreeSpace * (long)Math.Pow(1024, 2);
                if (FileSystemLibrary.HasFreeSpaceInDisk(_logFolder, needDiskSize) == false)
                {
                    // ShowMessage with error true calls ExitOutputLog(true) on every registered
                    // logger, this one included.
                    _hasError = true;
                    LogController.GetInstance().ShowMessage(string.Format(View.Properties.Resources.W0010, _needFreeSpace), true);
                }
                else
                {
                    ret = true;
                }
            }
        }
        catch (Exception exception)
        {
            closeLogFile();
            MiscLibrary.OutputExceptionError(exception, null);
            _hasError = true;
        }

        return ret;
    }

    /// <summary>
    /// Releases the writer only when IsOpen is true, but always resets LogCount.
    /// </summary>
    private void closeLogFile()
    {
        if (IsOpen == true)
        {
            IsOpen = false;
            try
            {
                _logWriter?.Close();
                _logWriter?.Dispose();
            }
            catch (Exception exception)
            {
                MiscLibrary.OutputExceptionError(exception, null);
            }
            _logWriter = null;
        }
        
        LogCount = 0;
    }

    /// <summary>
    /// Uses the same culture as SEPARATOR, so values and separators match.
    /// </summary>
    public static string DoubleToString(double value)
    {
        return value.ToString(LOG_CULTURE);
    }

    public static string DoubleToString(double[] values)
    {
        string[] strArray = new string[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            strArray[i] = values[i].ToString(LOG_CULTURE);
        }
        // Unlike MakeListLine, this leaves no trailing separator.
        return String.Join(_sep, strArray);
    }

    public static string MakeListLine(params string[] args)
    {
        string unitLine = string.Empty;
        if (args != null)
        {
            foreach (var arg in args)
            {
                // Every argument, the last one included, is followed by the separator; with a
                // comma separator ("a","b") gives "a,b,". Null args yield an empty string.
                unitLine = unitLine + arg + GraphLogging._sep;
            }
        }
        return unitLine;
    }

    #region IDisposable Support

    private bool disposedValue = false; // 重複する呼び出しを検出するには

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // The logger is unregistered whether or not disposing is true, so the controller no
            // longer reaches it.
            LogController.GetInstance().RemoveGraphLogging(this);

            if (disposing)
            {
                if (_logHedderInfo != null)
                {
                    _logHedderInfo.Clear();
                    _logHedderInfo = null;
                }

                closeLogFile();
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion IDisposable Support
}
