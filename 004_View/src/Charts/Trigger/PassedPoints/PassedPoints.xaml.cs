/*
 * Code-behind for a whole-number entry control: typed characters pass only when
 * StrLibrary.IsMatch_Input_number accepts them, paste is cancelled and Space is swallowed, each by
 * marking the preview event handled.
 */
using System.Windows.Controls;
using System.Windows.Input;
using View.Common.Lib;

namespace View.Charts.Trigger.PassedPoints
{
    /// <summary>
    /// PassedPoints.xaml の相互作用ロジック
    /// </summary>
    public partial class PassedPoints : UserControl
    {
        public PassedPoints()
        {
            InitializeComponent();
        }

        #region イベント

        /// <summary>
        /// 時間用数字のみ入力する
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
            // Paste is refused because pasted text skips PreviewTextInput and would escape the
            // filter above.
            if (e.Command == ApplicationCommands.Paste)
                e.Handled = true;
        }

        /// <summary>
        /// テキストにて次の処理を受け取る
        /// </summary>
        private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Space is caught on key-down since WPF doesn't deliver it through PreviewTextInput.
            if (e.Key == Key.Space)
                e.Handled = true;
        }

        #endregion
    }
}
