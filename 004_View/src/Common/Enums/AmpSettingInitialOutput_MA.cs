/*
 * Lists initial-output currents from 4 mA to 20 mA in 1 mA steps (seventeen members), plus MAX,
 * and gives each a localized label from Properties.Resources. Numbering starts at _4mA = 0, so the
 * integer value of a current member is its milliamps minus four, and MAX is 17. Each member's
 * Display attribute and the matching GetName case name the same AmpSet_InitialOutput_*mA key,
 * while MAX shares AmpSet_InitialOutput_MAX with the voltage enums.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingInitialOutput_MA
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumInitialOutput_MA
        {
            /// <summary>
            /// As the first member, _4mA is what default(EnumInitialOutput_MA) gives.
            /// </summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_4mA")]
            _4mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_5mA")]
            _5mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_6mA")]
            _6mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_7mA")]
            _7mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_8mA")]
            _8mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_9mA")]
            _9mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_10mA")]
            _10mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_11mA")]
            _11mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_12mA")]
            _12mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_13mA")]
            _13mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_14mA")]
            _14mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_15mA")]
            _15mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_16mA")]
            _16mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_17mA")]
            _17mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_18mA")]
            _18mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_19mA")]
            _19mA,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_20mA")]
            _20mA,
            /// <summary>
            /// MAX is 17, one past _20mA, and carries no number in its name, so adding four to the
            /// integer gives milliamps only for 0 to 16.
            /// </summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_InitialOutput_MAX")]
            MAX,
        }

        /// <summary>
        /// Each label is read straight from the resource property named in the member's Display
        /// attribute, so GetName and the attribute draw on one resource entry.
        /// </summary>
        public static string GetName(EnumInitialOutput_MA value)
        {
            // Stays "" for any integer outside 0 to 17, since no case sets it.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumInitialOutput_MA._4mA:
                    // Among these enums, only this one uses the mA resource keys; the voltage
                    // lists do not.
                    ret = Properties.Resources.AmpSet_InitialOutput_4mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._5mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_5mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._6mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_6mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._7mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_7mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._8mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_8mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._9mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_9mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._10mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_10mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._11mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_11mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._12mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_12mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._13mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_13mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._14mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_14mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._15mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_15mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._16mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_16mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._17mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_17mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._18mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_18mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._19mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_19mA;
                    break;
                //===============================
                case EnumInitialOutput_MA._20mA:
                    ret = Properties.Resources.AmpSet_InitialOutput_20mA;
                    break;
                //===============================
                case EnumInitialOutput_MA.MAX:
                    ret = Properties.Resources.AmpSet_InitialOutput_MAX;
                    break;

                    //===============================
            }
            return ret;
        }
    }
}
