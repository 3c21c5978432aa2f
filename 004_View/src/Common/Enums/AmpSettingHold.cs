/*
 * Enumerates the hold modes, from no hold through peak, bottom, sample and peak-to-peak to the two
 * auto modes, and maps each to a localized label. For every member, the Display attribute and the
 * GetName case name the same resource entry, so both lookups give the same text. Adding a mode
 * therefore needs both an attribute and a new case in GetName.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace View.Common.Enums
{
    public static class AmpSettingHold
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumHold
        {
            /// <summary>なし</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_Off")]
            Off,
            /// <summary>ピークホールド</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_Peak")]
            Peak,
            /// <summary>ボトムホールド</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_Bottom")]
            Bottom,
            /// <summary>サンプルホールド</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_Sample")]
            Sample,
            /// <summary>
            /// The member is spelled PeaktoPeak with a lower-case t, while its resource key is
            /// AmpSet_Hold_PeakToPeak; the attribute and the GetName case both use that key as it
            /// stands.
            /// </summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_PeakToPeak")]
            PeaktoPeak,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_AutoPeak")]
            AutoPeak,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Hold_AutoBottom")]
            AutoBottom,
        }

        /// <summary>
        /// Example: (EnumHold)4 is PeaktoPeak, so the switch returns the AmpSet_Hold_PeakToPeak
        /// string.
        /// </summary>
        public static string GetName(EnumHold value)
        {
            // Any value below 0 or above 6 matches no case and returns this empty string.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumHold.Off:
                    ret = Properties.Resources.AmpSet_Hold_Off;
                    break;
                //===============================
                case EnumHold.Peak:
                    ret = Properties.Resources.AmpSet_Hold_Peak;
                    break;
                //===============================
                case EnumHold.Bottom:
                    ret = Properties.Resources.AmpSet_Hold_Bottom;
                    break;
                //===============================
                case EnumHold.Sample:
                    ret = Properties.Resources.AmpSet_Hold_Sample;
                    break;
                //===============================
                case EnumHold.PeaktoPeak:
                    ret = Properties.Resources.AmpSet_Hold_PeakToPeak;
                    break;
                //===============================
                case EnumHold.AutoPeak:
                    ret = Properties.Resources.AmpSet_Hold_AutoPeak;
                    break;
                //===============================
                case EnumHold.AutoBottom:
                    ret = Properties.Resources.AmpSet_Hold_AutoBottom;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
