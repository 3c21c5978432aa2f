/*
 * Provides one shared LogController that tracks live GraphLogging instances and spreads an error
 * in any of them to all. Loggers add themselves on construction and remove themselves on dispose.
 * ShowMessage with error stops every registered logger, raises LogOutputChanged with Error set,
 * and then shows the message box. ResetError clears the error flag on all loggers so that logging
 * can start again.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace View.Charts.GraphLogging;

/// <summary>
/// LogOutputChangeEventArg 
/// </summary>
public class LogOutputChangeEventArg : EventArgs
{
    public bool Error { get; set; }
    public LogOutputChangeEventArg()
    {
    }
}

/// <summary>
/// GraphLoggingのコントローラ管轄のシングルトン
/// エラーを全GraphLoggingに連携するためのコントローラ
/// </summary>
public class LogController
{
    private static LogController _Instance = null;
    private List<GraphLogging> _GraphLoggingList;
    private bool _MessageShowing;

    private LogController()
    {
        _GraphLoggingList = new List<GraphLogging>();

        _MessageShowing = false;
    }

    /// <summary>
    /// 唯一のインスタンス取得
    /// </summary>
    /// <returns></returns>
    public static LogController GetInstance()
    {
        // The instance is created lazily on the first call and reused after that.
        if (_Instance == null)
        {
            _Instance = new LogController();
        }

        return _Instance;
    }

    /// <summary>
    /// findGraphLogging compares references, which keeps the same instance from being added twice.
    /// </summary>
    public void AddGraphLogging(GraphLogging item)
    {
        var loggin = findGraphLogging(item);
        if (loggin == null)
        {
            _GraphLoggingList.Add(item);
        }
    }

    public void RemoveGraphLogging(GraphLogging item)
    {
        var logging = findGraphLogging(item);
        if (logging != null)
        {
            _GraphLoggingList.Remove(logging);
        }
    }

    /// <summary>
    /// 配下のGraphLoggingにメッセージ表示依頼
    /// </summary>
    /// <param name="message"></param>
    /// <param name="error"></param>
    public void ShowMessage(string message, bool error)
    {
        if (error == true)
        {
            // Loggers are stopped before the box is shown, so logging halts while the user reads
            // the message.
            foreach (var item in _GraphLoggingList)
            {
                item.ExitOutputLog(byError: true);
            }

            LogOutputChangeEventArg e = new LogOutputChangeEventArg();
            e.Error = true;
            this.OnLotOutputChanged(e);
        }

        // A message that arrives while a box is still open is not shown, but the error stop above
        // still runs for it.
        if (_MessageShowing == false)
        {
            _MessageShowing = true;
            MessageBox.Show(message, App.AppName);
            _MessageShowing = false;
        }
    }

    public void ResetError()
    {
        foreach (var item in _GraphLoggingList)
        {
            item.ResetError();
        }
    }

    public event EventHandler<LogOutputChangeEventArg> LogOutputChanged;

    protected virtual void OnLotOutputChanged(LogOutputChangeEventArg e)
    {
        this.LogOutputChanged?.Invoke(this, e);
    }

    private GraphLogging findGraphLogging(GraphLogging target)
    {
        GraphLogging foundLogging = null;
        foreach (var item in _GraphLoggingList)
        {
            if (item == target)
            {
                foundLogging = item;
            }
        }

        return foundLogging;
    }
}
