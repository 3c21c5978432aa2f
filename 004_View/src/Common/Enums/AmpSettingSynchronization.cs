/*
 * Maps the synchronization setting to its resource text. Any value not listed gives an empty
 * string.
 */
using View.Properties;

namespace View.Common.Enums
{
	public static class AmpSettingSynchronization
	{
		/// <summary>
		/// 同調選択の列挙型
		/// </summary>
		public enum EnumTiming
		{
			Off,
			External,
		}

		public static string GetName(EnumTiming value)
		{
			string ret = "";
			switch (value)
			{
				case EnumTiming.Off: ret = Resources.CommonSet_Off; break;
				case EnumTiming.External: ret = Resources.AmpSet_Sync_External; break;
				default: break;
			}
			return ret;
		}
	}
}
