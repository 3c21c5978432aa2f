/*
 * Choice between trend graph and histogram display, with Display attributes naming resource keys
 * and a GetName that returns the same texts.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
	public static class Statistics
	{
		/// <summary>
		/// 統計表示の列挙型
		/// </summary>
		[TypeConverter(typeof(EnumDisplayTypeConverter))]
		public enum EnumStatistics
		{
			[Display(Name = "Statistics_TrendGraph", ResourceType = typeof(Resources))]
			TrendGraph = 0,
			/// <summary>
			/// Histgram takes the implicit value 1, after TrendGraph = 0.
			/// </summary>
			[Display(Name = "Statistics_Histgram", ResourceType = typeof(Resources))]
			Histgram
		}

		public static string GetName(EnumStatistics vulue)
		{
			string ret = "";
			switch (vulue)
			{
				case EnumStatistics.TrendGraph: ret = Resources.Statistics_TrendGraph; break;
				case EnumStatistics.Histgram: ret = Resources.Statistics_Histgram; break;
				// Unmatched values return an empty string.
				default: break;
			}
			return ret;
		}
	}
}
