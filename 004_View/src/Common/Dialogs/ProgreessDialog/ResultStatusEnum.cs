namespace View.Common.Dialogs.ProgreessDialog
{
	/// <summary>
	/// Progress処理の状況
	/// 
	/// </summary>
	public enum ResultStatusEnum
	{
		/// <summary>
		/// 未終了
		/// </summary>
		NotFinish,

		/// <summary>
		/// 正常終了
		/// </summary>
		Complete,

		/// <summary>
		/// 異常終了
		/// </summary>
		Error,

		/// <summary>
		/// キャンセル
		/// </summary>
		Cancel,
	}
}
