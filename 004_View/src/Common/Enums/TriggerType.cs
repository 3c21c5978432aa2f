/*
 * Start/end trigger enum with Display attributes naming resource keys, plus GetName returning the
 * same texts in code.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
	public static class TriggerType
	{
		/// <summary>
		/// トリガー動作の列挙型
		/// </summary>
		[TypeConverter(typeof(EnumDisplayTypeConverter))]
		public enum EnumTriggerType
		{
			/// <summary>
			/// Values are implicit: StartTrigger is 0 and EndTrigger is 1.
			/// </summary>
			[Display(Name = "TriggerSetting_StartTrigger", ResourceType = typeof(Resources))]
			StartTrigger,
			/// <summary>
			/// EndTrigger uses the key TriggerSetting_StopTrigger, which differs from the member
			/// name; GetName reads the same key.
			/// </summary>
			[Display(Name = "TriggerSetting_StopTrigger", ResourceType = typeof(Resources))]
			EndTrigger
		}

		public static string GetName(EnumTriggerType value)
		{
			string ret = "";
			switch (value)
			{
				case EnumTriggerType.StartTrigger: ret = Resources.TriggerSetting_StartTrigger; break;
				case EnumTriggerType.EndTrigger: ret = Resources.TriggerSetting_StopTrigger; break;
				default: break;
			}
			return ret;
		}
	}
}
