/*
 * Defines which judgment condition starts logging (High, Pass, Low, all off, or OR) and gives each
 * one localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingStartLoggingJudge
    {
        /// <summary>
        /// Values 0 to 4 are sequential selectors, not the bit-flag code built in JudgmentResult.
        /// High here is 0, whereas the packed High bit there is 1. The stop-side judge enum has the
        /// same first four values but no OR.
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumStartJudge
        {
            [Display(Name = nameof(Resources.NWUSet_StartJudge_High), ResourceType = typeof(Resources))]
            High = 0,
            [Display(Name = nameof(Resources.NWUSet_StartJudge_Pass), ResourceType = typeof(Resources))]
            Pass = 1,
            [Display(Name = nameof(Resources.NWUSet_StartJudge_Low), ResourceType = typeof(Resources))]
            Low = 2,
            [Display(Name = nameof(Resources.NWUSet_StartJudge_AllOff), ResourceType = typeof(Resources))]
            AllOff = 3,
            [Display(Name = nameof(Resources.NWUSet_StartJudge_OR), ResourceType = typeof(Resources))]
            OR = 4,
        }

        /// <summary>
        /// Returns the localized name for each of the five members, or an empty string for any
        /// other int.
        /// </summary>
        public static string GetName(EnumStartJudge value)
        {
            string name = "";
            switch (value)
            {
                case EnumStartJudge.High: name = Resources.NWUSet_StartJudge_High; break; // "High"
                case EnumStartJudge.Pass: name = Resources.NWUSet_StartJudge_Pass; break; // "Pass"
                case EnumStartJudge.Low: name = Resources.NWUSet_StartJudge_Low; break; // "Low"
                case EnumStartJudge.AllOff: name = Resources.NWUSet_StartJudge_AllOff; break; //すべてOFF
                case EnumStartJudge.OR: name = Resources.NWUSet_StartJudge_OR; break; // "OR"
                default: break;
            }
            return name;
        }
    }
}
