namespace View.Settings.AdvancedSetting.Common
{
	/// <summary>
	/// NOERROR is zero, the value of a status not yet checked.
	/// </summary>
	public enum EnumValueStatus
	{
		NOERROR,//入力なし

		INVALID,//入力が1つでも不正

		UNMATCH//不正ではないが前後と矛盾がある
	}
}
