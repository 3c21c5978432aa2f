/*
 * Defines the analog output choices for an amplifier setting and turns each one into display text.
 * The enum holds the values 0 to 4 and carries a TypeConverter attribute. Only OFF has a Display
 * attribute, which names the Resources key CommonSet_Off. GetName returns fixed range text for the
 * four voltage and current choices and the localized resource text for OFF.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using View.Properties;

namespace View.Common.Enums
{
    /// <summary>
    /// アンプ設定：アナログ出力
    /// </summary>
    public static class AmpSettingAnalogOutput
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumAnalogOutput
        {
            /// <summary>
            /// -5 - 5V
            /// </summary>
            M5_5V = 0,
            /// <summary>
            /// 1 - 5V
            /// </summary>
            _1_5V = 1,
            /// <summary>
            /// 4 - 20mA
            /// </summary>
            _4_20mA = 2,
            /// <summary>
            /// 0 - 5V
            /// </summary>
            _0_5V = 3,
            /// <summary>
            /// OFF
            /// </summary>
            [Display(Name = "CommonSet_Off", ResourceType = typeof(Resources))]
            OFF = 4,
        }

        public static string GetName(EnumAnalogOutput value)
        {
            // Stays empty for any value outside the five members, for example a cast integer 5,
            // because no case assigns it.
            string ret = "";
            switch (value)
            {
                case EnumAnalogOutput.M5_5V:
                    ret = "-5 ～ 5V";
                    break;
                case EnumAnalogOutput._1_5V:
                    ret = "1 ～ 5V";
                    break;
                case EnumAnalogOutput._4_20mA:
                    ret = "4 ～ 20mA";
                    break;
                case EnumAnalogOutput._0_5V:
                    ret = "0 ～ 5V";
                    break;
                case EnumAnalogOutput.OFF:
                    ret = Resources.CommonSet_Off;
                    break;
            }

            return ret;
        }
    }
}
