/*
 * Runs the view model's ExecProcess once the window content has first rendered, so the dialog is
 * already on screen when the work starts. A null DataContext calls App.AbnormalExit, and any
 * exception is logged through MiscLibrary.
 */
using System;
using System.Windows;
using View.Common.Lib;

namespace View.Common.Dialogs.ProgreessDialog
{
	/// <summary>
	/// ProgressDialog.xaml の相互作用ロジック
	/// </summary>
	public partial class ProgressDialog : Window
	{
		public ProgressDialog()
		{
			InitializeComponent();
		}

		private void winContentRendered(object sender, EventArgs e)
		{
			try
			{
				ProgressDialogViewModel? vm = (ProgressDialogViewModel)DataContext;
				if (vm != null)
				{
					vm.ExecProcess.Exec();
				}
				else
				{
					App.AbnormalExit("ProgressDialog.winContentRendered");
				}
			}catch(Exception ex)
			{
				MiscLibrary.OutputExceptionError(ex);
			}
		}

	}
}
