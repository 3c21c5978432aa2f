/*
 * Off/On enum, valued 0 and 1, whose Display attributes name resource keys. GetName returns the
 * same resource texts in code.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
	public static class SettingOffOn
	{
		/// <summary>
		/// オフオンの定義
		/// </summary>
		[TypeConverter(typeof(EnumDisplayTypeConverter))]
		public enum EnumOffOn
		{
			[Display(Name = "CommonSet_Off", ResourceType = typeof(Resources))]
			Off = 0,
			[Display(Name = "CommonSet_On", ResourceType = typeof(Resources))]
			On = 1
		}

		public static string GetName(EnumOffOn value)
		{
			string ret = "";
			switch (value)
			{
				case EnumOffOn.Off: ret = Resources.CommonSet_Off; break;
				case EnumOffOn.On: ret = Resources.CommonSet_On; break;
				// Any other cast value, such as 2, yields an empty string.
				default: break;
			}
			return ret;
		}
	}
}
