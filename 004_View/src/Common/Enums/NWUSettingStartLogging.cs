/*
 * Defines how logging may be started (by command, by amplifier judgment or by an external signal)
 * and gives each choice localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingStartLogging
    {
        /// <summary>
        /// Values 0 to 2 are plain selectors. The stop-side enum reuses the same numbers for the
        /// same three triggers and adds SamplingTime.
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumStartLogging
        {
            [Display(Name = nameof(Resources.NWUSet_StartLog_Command), ResourceType = typeof(Resources))]
            Command = 0,
            [Display(Name = nameof(Resources.NWUSet_StartLog_Amp), ResourceType = typeof(Resources))]
            Amp = 1,
            [Display(Name = nameof(Resources.NWUSet_StartLog_External), ResourceType = typeof(Resources))]
            External = 2,
        }

        /// <summary>
        /// Returns the localized name, or an empty string for any int outside 0 to 2.
        /// </summary>
        public static string GetName(EnumStartLogging value)
        {
            string name = "";
            switch (value)
            {
                case EnumStartLogging.Command: name = Resources.NWUSet_StartLog_Command; break; //命令
                case EnumStartLogging.Amp: name = Resources.NWUSet_StartLog_Amp; break; //AMP判定
                case EnumStartLogging.External: name = Resources.NWUSet_StartLog_External; break; //外部
                default: break;
            }
            return name;
        }
    }
}
