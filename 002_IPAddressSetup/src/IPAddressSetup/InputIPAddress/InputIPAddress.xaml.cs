/*
 * Numeric entry control: non-digit typed text and paste commands are swallowed in the preview
 * phase before the text boxes see them.
 */
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace IPAddressSetup.InputIPAddress
{
    /// <summary>
    /// InputIPAddress.xaml の相互作用ロジック
    /// </summary>
    public partial class InputIPAddress : UserControl
    {
        public InputIPAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Handled drops the typed text, so letters and '.' never reach the box.
        /// </summary>
        private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 入力値が数字のみどうか
            e.Handled = !new Regex("[0-9]").IsMatch(e.Text);
        }

        /// <summary>
        /// Paste is blocked because pasted text does not pass through PreviewTextInput.
        /// </summary>
        private void txt_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // 貼り付けは禁止する
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }
    }
}
