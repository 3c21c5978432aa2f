/*
 * Lists initial-output voltages from 0 V to 5 V in 1 V steps, plus MAX, each with a localized
 * label from Properties.Resources. The voltage members are declared in rising order, so for _0V to
 * _5V the integer value equals the voltage, and MAX comes after them as 6. The labels use
 * AmpSet_InitialOutput_* keys that the other initial-output enums also use, so editing one
 * resource string changes the text in all of them.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingInitialOutput_0_5
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumInitialOutput_0_5
        {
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
        /// Every member's case reads the same resource key its Display attribute names, so both
        /// lookups show the same label.
        /// </summary>
        public static string GetName(EnumInitialOutput_0_5 value)
        {
            // Default when no case matches; only values 0 to 6 reach a case.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumInitialOutput_0_5._0V:
                    ret = Properties.Resources.AmpSet_InitialOutput_0V;
                    break;
                //===============================
                case EnumInitialOutput_0_5._1V:
                    ret = Properties.Resources.AmpSet_InitialOutput_1V;
                    break;
                //===============================
                case EnumInitialOutput_0_5._2V:
                    ret = Properties.Resources.AmpSet_InitialOutput_2V;
                    break;
                //===============================
                case EnumInitialOutput_0_5._3V:
                    ret = Properties.Resources.AmpSet_InitialOutput_3V;
                    break;
                //===============================
                case EnumInitialOutput_0_5._4V:
                    ret = Properties.Resources.AmpSet_InitialOutput_4V;
                    break;
                //===============================
                case EnumInitialOutput_0_5._5V:
                    ret = Properties.Resources.AmpSet_InitialOutput_5V;
                    break;
                //===============================
                case EnumInitialOutput_0_5.MAX:
                    ret = Properties.Resources.AmpSet_InitialOutput_MAX;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
