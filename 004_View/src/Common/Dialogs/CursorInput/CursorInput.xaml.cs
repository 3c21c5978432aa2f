/*
 * Code-behind for an input dialog whose text box handlers restrict entry. Typed text is kept only
 * when the StrLibrary check accepts it, and paste commands and the space key are blocked.
 */
using System.Windows;
using System.Windows.Input;
using View.Common.Lib;

namespace View.Common.Dialogs.CursorInput
{
	/// <summary>
	/// CursorInput.xaml の相互作用ロジック
	/// </summary>
	public partial class CursorInput : Window
	{
		public CursorInput()
		{
			InitializeComponent();
		}

		private void txt_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			e.Handled = !StrLibrary.IsMatch_Input_decimal_minus(e.Text);
		}

		private void txt_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Command == ApplicationCommands.Paste)
			{
				e.Handled = true;
			}
		}

		private void txt_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			if (e.Key == Key.Space)
			{
				// WPF raises no PreviewTextInput for the space key, so space has to be rejected
				// here instead.
				e.Handled = true;
			}
		}

	}
}
