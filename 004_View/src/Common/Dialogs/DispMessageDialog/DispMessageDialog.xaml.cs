/*
 * Code-behind for the message dialog window; it only loads its XAML-defined components.
 */
using System.Windows;

namespace View.Common.Dialogs.DispMessageDialog
{
	/// <summary>
	/// DispMessageDialog.xaml の相互作用ロジック
	/// </summary>
	public partial class DispMessageDialog : Window
	{
		public DispMessageDialog()
		{
			InitializeComponent();
		}
	}
}
