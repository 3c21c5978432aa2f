/*
 * Gathers helpers shared across the view. They cover a blocking wait with a wait cursor, queries
 * and activation calls that go through the main window's MainWindowViewModel, and the logging and
 * message box routines for errors, warnings, questions and information. Every box is titled with
 * App.AppName and uses ErrorType.GetMessage for its text. When ErrorType.GetWhatToDo has text, a
 * blank line and a Resources.A0002 header are added before it. The OutputError family logs the
 * current App.MTool.mErrorInfo and then calls InitializeMonitorToolErrorInfo, so that info must be
 * set before the call and is cleared afterwards whether or not a box is shown.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Windows;
using NLog;
using System.Windows.Forms; // Cursor利用で必要

using View.Common.Enums;
using View.Main.MainWindow;
using View.Properties;

using MessageBox = System.Windows.MessageBox;

namespace View.Common.Lib
{
    /// <summary>
    /// 共通処理クラス
    /// </summary>
    public static class MiscLibrary
    {
        /// <summary>
        /// 指定の時間だけスリープさせる
        /// </summary>
        /// <param name="milisec"></param>
        public static void Wait(int milisec)
        {
            // マウスカーソルをWaitCursorに切り替え
            Cursor prevCursor = Cursor.Current;
            // Cursor.Current is the Windows Forms cursor. The sleep blocks the calling thread, so
            // on the UI thread nothing repaints until milisec milliseconds have passed and the
            // previous cursor is put back.
            Cursor.Current = Cursors.WaitCursor;

            // Wait
            Thread.Sleep(milisec);

            // マウスカーソルを元に戻す
            Cursor.Current = prevCursor;
        }

        /// <summary>
        /// Onlineモードか
        /// </summary>
        /// <returns></returns>
        public static bool IsDisplayModeOnline()
        {
            bool ret = false;

            // The DataContext is cast directly. A null context gives false here, while a
            // DataContext of another type throws InvalidCastException.
            MainWindowViewModel vm = (MainWindowViewModel)System.Windows.Application.Current.MainWindow.DataContext;
            if (vm != null)
            {
                if (vm.DisplayMode == View.Main.CommonItem.EnumDisplayMode.Online)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Online時はAmp台数。
        /// Offlineの時はProject。
        /// </summary>
        public static int GetAmpNumByProjectOpenStyle()
        {
            // Returns the default of 1 when the main window has no view model. Otherwise Online
            // mode reads the amp count from the sensor setting, and any other mode reads it from
            // the project setting.
            int num = 1;
            MainWindowViewModel vm = (MainWindowViewModel)System.Windows.Application.Current.MainWindow.DataContext;
            if (vm != null)
            {
                if (vm.DisplayMode == View.Main.CommonItem.EnumDisplayMode.Online)
                {
                    num = App.MTool.SensorNWUSetting.AMPNum;
                }
                else
                {
                    num = App.MTool.ProjectNWUSetting.AMPNum;
                }
            }
            return num;
        }

        /// <summary>
        /// バックグラウンドを非アクティブ化する
        /// </summary>
        public static void DeactivateBackground()
        {
            // With no view model there is nothing to deactivate, so the app is ended through
            // App.AbnormalExit.
            MainWindowViewModel vm = (MainWindowViewModel)System.Windows.Application.Current.MainWindow.DataContext;
            if (vm != null)
            {
                vm.SetDeactivate();
            }
            else
            {
                // 異常終了
                App.AbnormalExit("SensorControlViewModel.showExpand");
            }
        }

        /// <summary>
        /// バックグラウンドをアクティブ化する
        /// </summary>
        public static void ActivateBackground()
        {
            // Uses the same null handling as DeactivateBackground, but calls SetActivate.
            MainWindowViewModel vm = (MainWindowViewModel)System.Windows.Application.Current.MainWindow.DataContext;
            if (vm != null)
            {
                vm.SetActivate();
            }
            else
            {
                // 異常終了
                App.AbnormalExit("SensorControlViewModel.showExpand");
            }
        }

        /// <summary>
        /// 例外によるエラー出力
        /// </summary>
        /// <param name="ex">catchした例外</param>
        /// <param name="message">追加メッセージ</param>
        public static void OutputExceptionError(this Exception ex, string message = null)
        {
            // An extension on Exception. A null ex still writes a log entry, and the optional
            // message goes only to the log as a separate line, never to the user.
            if (ex == null) {
                App.logger.Error("Unknown Error");
            } else {
                App.logger.Error(ex);
            }

            if (!string.IsNullOrEmpty(message))
            {
                // ログ出力のみ
                App.logger.Error(message);
            }
        }

        /// <summary>
        /// エラー出力
        /// </summary>
        /// <param name="error">エラー</param>
        /// <param name="funcName">関数名</param>
        /// <param name="comment">プログラム領域表示</param>
        /// <param name="showMessageBox">trueの場合エラーメッセージを表示</param>
        public static void OutputError(ErrorType.ErrorTypeEnum error, string funcName, string comment, bool showMessageBox = true)
        {
            // 例外処理
            if (ErrorType.ErrorTypeEnum.E0009 <= error && error <= ErrorType.ErrorTypeEnum.E0010
                || error == ErrorType.ErrorTypeEnum.E0019)
            {
                // カスタム
                outputErrorWithErrorKey(error, funcName, comment, showMessageBox);
                // Returning here keeps the default path from also logging and showing a second
                // box. The key path covers every enum value from E0009 through E0010 by numeric
                // order, plus E0019.
                return;
            }
            // デフォルト処理
            outputErrorDefault(error, funcName, comment, showMessageBox);
        }

        /// <summary>
        /// エラー出力
        /// パラメーター m_ErrorInfo を使用
        /// パラメーターを MessageString に表示させる
        /// </summary>
        /// <param name="error">エラー</param>
        /// <param name="funcName">関数名</param>
        /// <param name="comment">プログラム領域表示</param>
        /// <param name="showMessageBox">trueの場合エラーメッセージを表示</param>
        public static void OutputError(ErrorType.ErrorTypeEnum error, string funcName, string comment, bool showMessageBox, string param)
        {
            // Logging comes first, so the entry is written even when the box is skipped. The param
            // fills placeholder {0} of the ErrorType message.
            App.logger.Error("Error {0} in {1}:{2}", error.ToString(), funcName, comment);
            App.logger.Error(" At MonitorTool.{0} Parameter:{1} Value:{2}", App.MTool.mErrorInfo.Method, App.MTool.mErrorInfo.Key, App.MTool.mErrorInfo.Value);

            if (showMessageBox)
            {
                string message = string.Format(ErrorType.GetMessage(error), param);
                // エラー対策存在する場合追加
                string what2do = getWhatToDo(error);
                if (!string.IsNullOrEmpty(what2do))
                {
                    message += "\n\n" + what2do;
                }

                MessageBox.Show(message, App.AppName, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // エラー情報初期化
            App.MTool.InitializeMonitorToolErrorInfo();
        }

        /// <summary>
        /// エラー出力
        /// パラメーター m_ErrorInfo を使用
        /// パラメーターを MessageString に表示させる
        /// </summary>
        /// <param name="error">エラー</param>
        /// <param name="funcName">関数名</param>
        /// <param name="comment">プログラム領域表示</param>
        /// <param name="showMessageBox">trueの場合エラーメッセージを表示</param>
        public static void OutputError(ErrorType.ErrorTypeEnum error, string funcName, string comment, bool showMessageBox, string param1, string param2)
        {
            // Follows the same flow as the single-parameter overload, with param1 and param2
            // filling placeholders {0} and {1}.
            App.logger.Error("Error {0} in {1}:{2}", error.ToString(), funcName, comment);
            App.logger.Error(" At MonitorTool.{0} Parameter:{1} Value:{2}", App.MTool.mErrorInfo.Method, App.MTool.mErrorInfo.Key, App.MTool.mErrorInfo.Value);

            if (showMessageBox)
            {
                string message = string.Format(ErrorType.GetMessage(error), param1, param2);
                // エラー対策存在する場合追加
                string what2do = getWhatToDo(error);
                if (!string.IsNullOrEmpty(what2do))
                {
                    message += "\n\n" + what2do;
                }

                MessageBox.Show(message, App.AppName, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // エラー情報初期化
            App.MTool.InitializeMonitorToolErrorInfo();
        }

        private static void outputErrorDefault(ErrorType.ErrorTypeEnum error, string funcName, string comment, bool showMessageBox)
        {
            // Handles every OutputError call outside the key-based ids. The ErrorType message is
            // shown without string.Format, so any placeholders in it appear as written.
            App.logger.Error("Error {0} in {1}:{2}", error.ToString(), funcName, comment);
            App.logger.Error(" At MonitorTool.{0} Parameter:{1} Value:{2}", App.MTool.mErrorInfo.Method, App.MTool.mErrorInfo.Key, App.MTool.mErrorInfo.Value);

            if (showMessageBox)
            {
                string message = ErrorType.GetMessage(error);
                // エラー対策存在する場合追加
                string what2do = getWhatToDo(error);
                if (!string.IsNullOrEmpty(what2do))
                {
                    message += "\n\n" + what2do;
                }

                MessageBox.Show(message, App.AppName, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // エラー情報初期化
            App.MTool.InitializeMonitorToolErrorInfo();
        }

        /// <summary>
        /// m_ErrorInfo.Keyを含んだエラー文を出力する
        /// </summary>
        private static void outputErrorWithErrorKey(ErrorType.ErrorTypeEnum id, string funcName, string comment, bool showMessageBox)
        {
            // Logs the id through ErrorType.GetName instead of ToString, unlike the other output
            // paths.
            var key = App.MTool.mErrorInfo.Key;
            App.logger.Error("Error {0} in {1}:{2}", ErrorType.GetName(id), funcName, comment);
            App.logger.Error(" At MonitorTool.{0} Parameter:{1} Value:{2}", App.MTool.mErrorInfo.Method, key, App.MTool.mErrorInfo.Value);

            if (showMessageBox)
            {
                string message = ErrorType.GetMessage(id);
                // When mErrorInfo.Key is empty, the key line is left out and the box shows only
                // the message and any advice. Otherwise Resources.A0001 is formatted with the key
                // and placed after a blank line.
                if (!string.IsNullOrEmpty(App.MTool.mErrorInfo.Key))
                {
                    message += "\n\n" + string.Format(Resources.A0001, App.MTool.mErrorInfo.Key);
                }

                string what2do = getWhatToDo(id);
                if (!string.IsNullOrEmpty(what2do))
                {
                    message += "\n\n" + what2do;
                }
                // エラー表示メッセージ出力
                MessageBox.Show(message, App.AppName, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // エラー情報初期化
            App.MTool.InitializeMonitorToolErrorInfo();
        }

        private static string getWhatToDo(ErrorType.ErrorTypeEnum id)
        {
            // Null or empty advice is returned unchanged, which callers treat as no advice.
            // Otherwise Resources.A0002 and a newline go in front, giving a final box text of
            // message, blank line, A0002 header, newline, advice.
            string what2do = ErrorType.GetWhatToDo(id);
            if (!string.IsNullOrEmpty(what2do))
            {
                what2do = Resources.A0002 + "\n" + what2do;
            }

            return what2do;
        }
        
        // 4Ampモード警告用メッセージ
        public static void ShowMessageBox_W0014(string param)
        {
            // Formats W0014 with param and shows it through the warning box path.
            ShowWarningMessageBox(ErrorType.ErrorTypeEnum.W0014, param);
        }

        #region メッセージ表示

        /// <summary>
        /// ワーニングメッセージを出す
        /// </summary>
        /// <param name="id">ErrorType</param>
        public static void ShowWarningMessageBox(ErrorType.ErrorTypeEnum id)
        {
            // エラー対策存在する場合追加
            string what2do = getWhatToDo(id);
            // Advice, when present, is joined to the message with a blank line. The box has only
            // an OK button and the Warning icon.
            if (!string.IsNullOrEmpty(what2do))
            {
                MessageBox.Show(ErrorType.GetMessage(id) + "\n\n" + what2do, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(ErrorType.GetMessage(id), App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// ワーニングメッセージを出す
        /// </summary>
        /// <param name="id">ErrorType</param>
        /// <param name="param">パラメーター</param>
        public static void ShowWarningMessageBox(ErrorType.ErrorTypeEnum id, string param)
        {
            // string.Format runs before the advice is added, so braces in the advice text are
            // never treated as placeholders.
            string message = string.Format(ErrorType.GetMessage(id), param);

            // エラー対策存在する場合追加
            string what2do = getWhatToDo(id);
            if (!string.IsNullOrEmpty(what2do))
            {
                MessageBox.Show(message + "\n\n" + what2do, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(message, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// はい/いいえの確認メッセージを出す
        /// </summary>
        public static MessageBoxResult ShowYesNoMessageBox(ErrorType.ErrorTypeEnum id, bool defaultYes = true)
        {
            MessageBoxResult result;

            string what2do = getWhatToDo(id);
            if (!string.IsNullOrEmpty(what2do))
            {
                // defaultYes picks the default button, Yes when true and No when false. The
                // returned value is the button the user chose.
                result = MessageBox.Show(ErrorType.GetMessage(id) + "\n\n" + what2do, App.AppName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question, defaultYes ? MessageBoxResult.Yes : MessageBoxResult.No);
            }
            else
            {
                if (defaultYes)
                {
                    // This call passes no default result, so MessageBox.Show decides the default
                    // button.
                    result = MessageBox.Show(ErrorType.GetMessage(id), App.AppName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question);
                }
                else
                {
                    result = MessageBox.Show(ErrorType.GetMessage(id), App.AppName,
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                }
            }

            return result;
        }

        public static MessageBoxResult ShowYesNoMessageBox(ErrorType.ErrorTypeEnum id, string param, bool defaultYes = true)
        {
            string message = string.Format(ErrorType.GetMessage(id), param);
            string what2do = getWhatToDo(id);
            if (!string.IsNullOrEmpty(what2do))
            {
                message += "\n\n" + what2do;
            }
            // Unlike the other overload, one call covers both defaults by passing the chosen
            // result directly.
            MessageBoxResult result = defaultYes ? MessageBoxResult.Yes : MessageBoxResult.No;
            return MessageBox.Show(message, App.AppName, MessageBoxButton.YesNo, MessageBoxImage.Question, result);
        }

        /// <summary>
        /// インフォメーションメッセージを出す
        /// </summary>
        /// <param name="id">ErrorType</param>
        public static void ShowInformationMessageBox(ErrorType.ErrorTypeEnum id)
        {
            // エラー対策存在する場合追加
            string what2do = getWhatToDo(id);
            // Built like ShowWarningMessageBox, including the Warning icon and the single OK
            // button.
            if (!string.IsNullOrEmpty(what2do))
            {
                MessageBox.Show(ErrorType.GetMessage(id) + "\n\n" + what2do, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(ErrorType.GetMessage(id), App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// インフォメーションメッセージを出す
        /// </summary>
        /// <param name="id">ErrorType</param>
        /// <param name="param">パラメーター</param>
        public static void ShowInformationMessageBox(ErrorType.ErrorTypeEnum id, string param)
        {
            // The param is formatted into placeholder {0} before any advice is appended.
            string message = string.Format(ErrorType.GetMessage(id), param);

            // エラー対策存在する場合追加
            string what2do = getWhatToDo(id);
            if (!string.IsNullOrEmpty(what2do))
            {
                MessageBox.Show(message + "\n\n" + what2do, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(message, App.AppName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion メッセージ表示
    }
}
