/*
 * Lists initial-output voltages from 1 V to 5 V, plus MAX, with localized labels that share
 * resource keys with the 0 V to 5 V list. Because there is no 0 V member, the numbering is
 * shifted: _1V is 0 and _5V is 4, so the integer is the voltage minus one, and MAX is 5.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingInitialOutput_1_5
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumInitialOutput_1_5
        {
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
        /// Example: _3V has the value 2, and the switch returns the AmpSet_InitialOutput_3V string
        /// for it.
        /// </summary>
        public static string GetName(EnumInitialOutput_1_5 value)
        {
            // Returned as "" for integers outside 0 to 5.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumInitialOutput_1_5._1V:
                    ret = Properties.Resources.AmpSet_InitialOutput_1V;
                    break;
                //===============================
                case EnumInitialOutput_1_5._2V:
                    ret = Properties.Resources.AmpSet_InitialOutput_2V;
                    break;
                //===============================
                case EnumInitialOutput_1_5._3V:
                    ret = Properties.Resources.AmpSet_InitialOutput_3V;
                    break;
                //===============================
                case EnumInitialOutput_1_5._4V:
                    ret = Properties.Resources.AmpSet_InitialOutput_4V;
                    break;
                //===============================
                case EnumInitialOutput_1_5._5V:
                    ret = Properties.Resources.AmpSet_InitialOutput_5V;
                    break;
                //===============================
                case EnumInitialOutput_1_5.MAX:
                    ret = Properties.Resources.AmpSet_InitialOutput_MAX;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
