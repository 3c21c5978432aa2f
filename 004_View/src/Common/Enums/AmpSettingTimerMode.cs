/*
 * Maps the timer operation mode to its resource text. Any value not listed gives an empty string.
 */
using View.Properties;

namespace View.Common.Enums
{
	public static class AmpSettingTimerMode
	{
		/// <summary>
		/// タイマ動作モードの列挙型
		/// </summary>
		public enum EnumTimerMode
		{
			Off,
			OneShot,
		}

		public static string GetName(EnumTimerMode value)
		{
			string ret = "";
			switch (value)
			{
				case EnumTimerMode.Off: ret = Resources.CommonSet_Off; break;
				case EnumTimerMode.OneShot: ret = Resources.AmpSet_Timer_OneShot; break;
				default: break;
			}
			return ret;
		}
	}
}
