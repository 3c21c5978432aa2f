/*
 * Code-behind for a numeric entry control whose preview handlers filter input before its text
 * boxes see it: typed text gets in only when StrLibrary.IsMatch_Input_decimal_minus accepts it,
 * paste is cancelled, and Space is swallowed, each by marking the event handled.
 */
using System.Windows.Controls;
using System.Windows.Input;
using View.Common.Lib;

namespace View.Charts.Trigger.DataSlope
{
    /// <summary>
    /// DataSlope.xaml の相互作用ロジック
    /// </summary>
    public partial class DataSlope : UserControl
    {
        public DataSlope()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// nunber/minis以外を入力させないイベント
        /// </summary>
        private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !StrLibrary.IsMatch_Input_decimal_minus(e.Text);
        }

        /// <summary>
        /// テキスト箇所で貼り付け操作を起動すると次の処理を処理する
        /// </summary>
        private void txt_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Pasted text never passes through PreviewTextInput, so paste is cancelled outright to
            // keep the character filter above from being bypassed.
            if (e.Command == ApplicationCommands.Paste)
                e.Handled = true;
        }

        /// <summary>
        /// テキストにて次の処理を受け取る
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // WPF text boxes don't report Space through PreviewTextInput, so it is blocked on
            // key-down instead.
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        #endregion
    }
}
