/*
 * Defines which judgment condition stops logging (High, Pass, Low or all off) and gives each one
 * localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingStopLoggingJudge
    {
        /// <summary>
        /// Values 0 to 3 match the first four members of the start-side judge enum. There is no OR
        /// member here, so a start setting of 4 has no counterpart on this side.
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumStopJudge
        {
            [Display(Name = nameof(Resources.NWUSet_StopJudge_High), ResourceType = typeof(Resources))]
            High = 0,
            [Display(Name = nameof(Resources.NWUSet_StopJudge_Pass), ResourceType = typeof(Resources))]
            Pass = 1,
            [Display(Name = nameof(Resources.NWUSet_StopJudge_Low), ResourceType = typeof(Resources))]
            Low = 2,
            [Display(Name = nameof(Resources.NWUSet_StopJudge_AllOff), ResourceType = typeof(Resources))]
            AllOff = 3,
        }

        /// <summary>
        /// Returns the localized name, or an empty string for any int outside 0 to 3.
        /// </summary>
        public static string GetName(EnumStopJudge value)
        {
            string name = "";
            switch (value)
            {
                case EnumStopJudge.High: name = Resources.NWUSet_StopJudge_High; break; // "High"
                case EnumStopJudge.Pass: name = Resources.NWUSet_StopJudge_Pass; break; // "Pass"
                case EnumStopJudge.Low: name = Resources.NWUSet_StopJudge_Low; break; // "Low"
                case EnumStopJudge.AllOff: name = Resources.NWUSet_StopJudge_AllOff; break; //すべてOFF
                default: break;
            }
            return name;
        }
    }
}
