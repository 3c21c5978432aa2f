namespace View.Main.CommonItem
{
	/// <summary>
	/// 計測モード
	/// </summary>
	public enum EnumDisplayMode
	{
		/// <summary>
		/// オンライン
		/// </summary>
		Online,

		/// <summary>
		/// オフライン
		/// </summary>
		Offline,
	}
}
