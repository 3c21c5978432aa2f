namespace View.Settings.SettingMain
{
	/// <summary>
	/// 設定画面にあるタブの種類
	/// </summary>
	public enum EnumSettingType
	{
		/// <summary>
		/// 未選択
		/// </summary>
		None,

		/// <summary>
		/// シンプル設定
		/// </summary>
		SimpleSetting,

		/// <summary>
		/// 詳細設定
		/// </summary>
		AdvanceSetting
	}
}
