/*
 * Defines how logging may be stopped (by command, by amplifier judgment, by an external signal, or
 * when sampling time runs out) and gives each choice localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingStopLogging
    {
        /// <summary>
        /// Command, Amp and External share values 0 to 2 with the start-side enum. SamplingTime = 3
        /// is only on the stop side.
        /// </summary>
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumStopLogging
        {
            [Display(Name = nameof(Resources.NWUSet_StopLog_Command), ResourceType = typeof(Resources))]
            Command = 0,
            [Display(Name = nameof(Resources.NWUSet_StopLog_Amp), ResourceType = typeof(Resources))]
            Amp = 1,
            [Display(Name = nameof(Resources.NWUSet_StopLog_External), ResourceType = typeof(Resources))]
            External = 2,
            [Display(Name = nameof(Resources.NWUSet_StopLog_SamplingTime), ResourceType = typeof(Resources))]
            SamplingTime = 3,
        }

        /// <summary>
        /// Returns the localized name for each of the four members, or an empty string for any int
        /// outside 0 to 3.
        /// </summary>
        public static string GetName(EnumStopLogging value)
        {
            string name = "";
            switch (value)
            {
                case EnumStopLogging.Command: name = Resources.NWUSet_StopLog_Command; break; //命令
                case EnumStopLogging.Amp: name = Resources.NWUSet_StopLog_Amp; break; //AMP判定
                case EnumStopLogging.External: name = Resources.NWUSet_StopLog_External; break; //外部
                case EnumStopLogging.SamplingTime: name = Resources.NWUSet_StopLog_SamplingTime; break; //サンプリング時間切れ
                default: break;
            }
            return name;
        }
    }
}
