/*
 * Enumerates sampling periods from 125us to 100ms and maps each to a fixed, unlocalized label.
 * Unlike the other enums here, it has no Display attributes and no type converter.
 */
namespace View.Common.Enums
{
	public static class SamplingRate
	{
		/// <summary>
		/// サンプリング周期の列挙型
		/// </summary>
		public enum EnumSamplingRate
		{
			/// <summary>
			/// Values are implicit, 0 for _125us up to 8 for _100ms, so reordering members changes
			/// their stored numbers.
			/// </summary>
			_125us,
			_250us,
			_500us,
			_1ms,
			_2ms,
			_4ms,
			_20ms,
			_50ms,
			_100ms
		}

		public static string GetName(EnumSamplingRate value)
		{
			string ret = "";
			switch (value)
			{
				case EnumSamplingRate._125us: ret = "125us"; break;
				case EnumSamplingRate._250us: ret = "250us"; break;
				case EnumSamplingRate._500us: ret = "500us"; break;
				case EnumSamplingRate._1ms: ret = "1ms"; break;
				case EnumSamplingRate._2ms: ret = "2ms"; break;
				case EnumSamplingRate._4ms: ret = "4ms"; break;
				case EnumSamplingRate._20ms: ret = "20ms"; break;
				case EnumSamplingRate._50ms: ret = "50ms"; break;
				case EnumSamplingRate._100ms: ret = "100ms"; break;
				default: break;
			}
			return ret;
		}


	}
}
