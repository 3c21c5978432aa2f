/*
 * Lists the initial-output choices M5V through M1V, then 0 V to 5 V in 1 V steps, then MAX, each
 * with a localized label. Because the five M members come first, _0V is 5 and _5V is 10, so for
 * the plain voltages the integer is the voltage plus five; MAX is 11. Each member's Display
 * attribute and its GetName case name the same resource key. The 0 V to 5 V and MAX keys are
 * shared with the other initial-output enums.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingInitialOutput_5_5
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumInitialOutput_5_5
        {
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_M5V")]
            M5V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_M4V")]
            M4V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_M3V")]
            M3V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_M2V")]
            M2V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_M1V")]
            M1V,
            /// <summary>
            /// _0V sits in the middle of the list, so default(EnumInitialOutput_5_5) is M5V, not
            /// _0V.
            /// </summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_0V")]
            _0V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_1V")]
            _1V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_2V")]
            _2V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_3V")]
            _3V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_4V")]
            _4V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_5V")]
            _5V,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_MAX")]
            MAX,
        }

        /// <summary>
        /// Example: (EnumInitialOutput_5_5)7 is _2V, so GetName returns the AmpSet_InitialOutput_2V
        /// string.
        /// </summary>
        public static string GetName(EnumInitialOutput_5_5 value)
        {
            // Any integer outside 0 to 11 falls through every case and comes back as "".
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumInitialOutput_5_5.M5V:
                    ret = Properties.Resources.AmpSet_InitialOutput_M5V;
                    break;
                //===============================
                case EnumInitialOutput_5_5.M4V:
                    ret = Properties.Resources.AmpSet_InitialOutput_M4V;
                    break;
                //===============================
                case EnumInitialOutput_5_5.M3V:
                    ret = Properties.Resources.AmpSet_InitialOutput_M3V;
                    break;
                //===============================
                case EnumInitialOutput_5_5.M2V:
                    ret = Properties.Resources.AmpSet_InitialOutput_M2V;
                    break;
                //===============================
                case EnumInitialOutput_5_5.M1V:
                    ret = Properties.Resources.AmpSet_InitialOutput_M1V;
                    break;
                //===============================
                case EnumInitialOutput_5_5._0V:
                    ret = Properties.Resources.AmpSet_InitialOutput_0V;
                    break;
                //===============================
                case EnumInitialOutput_5_5._1V:
                    ret = Properties.Resources.AmpSet_InitialOutput_1V;
                    break;
                //===============================
                case EnumInitialOutput_5_5._2V:
                    ret = Properties.Resources.AmpSet_InitialOutput_2V;
                    break;
                //===============================
                case EnumInitialOutput_5_5._3V:
                    ret = Properties.Resources.AmpSet_InitialOutput_3V;
                    break;
                //===============================
                case EnumInitialOutput_5_5._4V:
                    ret = Properties.Resources.AmpSet_InitialOutput_4V;
                    break;
                //===============================
                case EnumInitialOutput_5_5._5V:
                    ret = Properties.Resources.AmpSet_InitialOutput_5V;
                    break;
                //===============================
                case EnumInitialOutput_5_5.MAX:
                    ret = Properties.Resources.AmpSet_InitialOutput_MAX;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
