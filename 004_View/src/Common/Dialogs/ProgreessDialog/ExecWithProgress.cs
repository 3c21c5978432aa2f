namespace View.Common.Dialogs.ProgreessDialog
{
	/// <summary>
	/// The work a ProgressDialog runs once its window is drawn; it reports through the dialog's
	/// view model (DoneCount, Message, ResultStatus).
	/// </summary>
	public abstract class ExecWithProgress
	{
		/// <summary>
		/// 処理の実行
		/// </summary>
		public abstract void Exec();
	}
}
