namespace View.Common.Enums
{
	/// <summary>
	/// Setting画面
	/// </summary>
	public static	class TriggeerSettingDataSlope
	{
		/// <summary>
		/// Triggeer 測定値方向
		/// </summary>
		public enum EnumTriggeerSettingDataSlope
		{
			/// <summary>
			/// 立ち上がり時
			/// </summary>
			PullUp,

			/// <summary>
			/// 立言下がり時下降時
			/// </summary>
			PullDown
		}
	}
}
