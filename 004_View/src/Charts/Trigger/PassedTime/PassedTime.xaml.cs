/*
 * Code-behind for the elapsed-time entry control: only text StrLibrary.IsMatch_Input_number
 * accepts is typed in, paste is cancelled and Space is swallowed, all in preview handlers that
 * mark the event handled.
 */
using View.Common.Lib;
using System.Windows.Controls;
using System.Windows.Input;

namespace View.Charts.Trigger.PassedTime
{
    /// <summary>
    /// PassedTime.xaml の相互作用ロジック
    /// </summary>
    public partial class PassedTime : UserControl
    {
        public PassedTime()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// 経過時間の数字のみ入力するチェック
        /// </summary>
        private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !StrLibrary.IsMatch_Input_number(e.Text);
        }

        /// <summary>
        /// テキスト箇所で貼り付け操作を起動すると次の処理を処理する
        /// </summary>
        private void txt_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Cancelling paste keeps pasted text, which bypasses PreviewTextInput, out of the box.
            if (e.Command == ApplicationCommands.Paste)
                e.Handled = true;
        }

        /// <summary>
        /// テキストにて次の処理を受け取る
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Space has to be stopped on key-down because PreviewTextInput doesn't report it.
            if(e.Key == Key.Space)
                e.Handled = true;
        }
        #endregion
    }
}
