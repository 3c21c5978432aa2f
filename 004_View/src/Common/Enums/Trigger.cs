/*
 * Five trigger kinds with Display attributes naming resource keys. GetName returns the same
 * resource texts through a switch, and unmatched values give an empty string.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
	public static class Trigger
	{
		/// <summary>
		/// トリガーの列挙型
		/// </summary>
		[TypeConverter(typeof(EnumDisplayTypeConverter))]
		public enum EnumTrigger
		{
			[Display(Name = "Trigger_InOutResult", ResourceType = typeof(Resources))]
			InOutResult = 0,
			/// <summary>
			/// Only InOutResult is numbered. The rest follow implicitly, DataSlope as 1 through
			/// Point as 4, so inserting a member renumbers those after it.
			/// </summary>
			[Display(Name = "Trigger_DataSlope", ResourceType = typeof(Resources))]
			DataSlope,
			[Display(Name = "Trigger_DataWindow", ResourceType = typeof(Resources))]
			DataWindow,
			[Display(Name = "Trigger_Time", ResourceType = typeof(Resources))]
			Time,
			[Display(Name = "Trigger_Point", ResourceType = typeof(Resources))]
			Point
		}
		public static string GetName(EnumTrigger vulue)
		{
			string ret = "";
			switch (vulue)
			{
				case EnumTrigger.InOutResult: ret = Resources.Trigger_InOutResult; break;
				case EnumTrigger.DataSlope:  ret = Resources.Trigger_DataSlope; break;
				case EnumTrigger.DataWindow:  ret = Resources.Trigger_DataWindow; break;
				case EnumTrigger.Time:  ret = Resources.Trigger_Time; break;
				case EnumTrigger.Point:  ret = Resources.Trigger_Point; break;
				// Values above 4 fall here.
				default: break;
			}
			return ret;
		}
	}
}
