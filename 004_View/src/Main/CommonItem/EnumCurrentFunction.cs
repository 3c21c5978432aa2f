namespace View.Main.CommonItem
{
	/// <summary>
	/// アプリの現在のモード
	/// </summary>
	public enum EnumCurrentFunction
	{
		/// <summary>
		/// レーザセンサヘッド計測画面 MonitorWindow
		/// </summary>
		Monitor,

		/// <summary>
		/// 計測値の分析・異常値チェック解析画面 AnalizeWindow
		/// </summary>
		Analize,

		/// <summary>
		/// ゼロリセットや閾値の設定を行う画面 SettingWindow
		/// </summary>
		Setting
	}
}
