/*
 * Code-behind for the data-window entry control: its preview handlers let through only characters
 * StrLibrary.IsMatch_Input_decimal_minus accepts, cancel paste and drop Space, each by setting
 * Handled so the text box never sees the input.
 */
using System.Windows.Controls;
using System.Windows.Input;
using View.Common.Lib;

namespace View.Charts.Trigger.DataWindow
{
    /// <summary>
    /// DataWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class DataWindow : UserControl
    {
        public DataWindow()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// number/minis以外を入力させないイベント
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
            // Paste is refused because pasted text skips PreviewTextInput and would slip past the
            // character filter.
            if (e.Command == ApplicationCommands.Paste)
                e.Handled = true;
        }

        /// <summary>
        /// テキストにて次の処理を受け取る
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Space must be caught on key-down, since WPF doesn't deliver it through
            // PreviewTextInput.
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        #endregion
    }
}
