namespace View.Settings.AdvancedSetting.Common
{
	/// <summary>
	/// Kind of a setting item: how the screen edits it and whether its range is checked.
	/// </summary>
	public enum EnumItemType
	{
		/// <summary>
		/// 数値入力
		/// </summary>
		Value,

		/// <summary>
		/// 選択（コンボボックス）
		/// </summary>
		Select,

		/// <summary>
		/// IPアドレス
		/// </summary>
		IP,

		/// <summary>
		/// その他（表示のみ等、範囲を確認しない）
		/// </summary>
		Other,
	}
}
