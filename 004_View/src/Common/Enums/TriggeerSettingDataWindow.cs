namespace View.Common.Enums
{
	/// <summary>
	/// Triggeer Window幅
	/// </summary>
	public static class TriggeerSettingDataWindow
	{

		/// <summary>
		/// Triggeer Window幅 入力外か入力中か
		/// </summary>
		public enum EnumTriggeerSettingDataWindow
		{
			/// <summary>
			/// 入力中
			/// </summary>
			WindowIn,

			/// <summary>
			/// 入力外
			/// </summary>
			WindowOut
		}
	}
}
