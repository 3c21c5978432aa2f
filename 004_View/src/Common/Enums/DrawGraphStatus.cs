namespace View.Common.Enums
{
	/// <summary>
	/// 描画状態
	/// </summary>
	public static class DrawGraphStatus
	{
		/// <summary>
		/// 描画状態
		/// </summary>
		public enum EnumDrawGraphStatus
		{
			/// <summary>
			/// 停止
			/// </summary>
			Stop,
			/// <summary>
			/// 開始_データロギング（ログ保存なし）
			/// </summary>
			StratNoLog,
			/// <summary>
			/// 開始_データロギング（ログ保存あり）
			/// </summary>
			StarOutptLog,
		}
	}
}
