namespace View.Common.Enums
{
	/// <summary>
	/// コントロールの状態
	/// </summary>

	public enum EnumControlStatus
	{
		/// <summary>
		/// 通常
		/// </summary>
		Normal = 0,

		/// <summary>
		/// 入力不可
		/// </summary>
		ReadOnly = 1,

		/// <summary>
		/// 使用不可
		/// </summary>
		Unable = 2,
	}
}
