/*
 * Lists the calculation modes for an amplifier setting and maps each one to localized text. Every
 * member has a Display attribute naming a Resources key, next to the EnumDisplayTypeConverter
 * attribute on the enum. GetName reads the same three keys directly from Resources, so both paths
 * give the same wording.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using View.Properties;

namespace View.Common.Enums
{
    /// <summary>
    /// アンプ設定：演算設定
    /// </summary>
    public static class AmpSettingCalculation
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumCalculation
        {
            /// <summary>
            /// OFF
            /// </summary>
            [Display(Name = "AmpSet_Calc_Off", ResourceType = typeof(Resources))]
            Off = 0,
            /// <summary>
            /// 厚さ演算（測定センサ - 基準センサ）
            /// </summary>
            [Display(Name = "AmpSet_Calc_Thick", ResourceType = typeof(Resources))]
            Thick = 1,
            /// <summary>
            /// A-B演算
            /// </summary>
            [Display(Name = "AmpSet_Calc_AB", ResourceType = typeof(Resources))]
            A_B = 2,
        }

        public static string GetName(EnumCalculation value)
        {
            // Returned as an empty string when the value matches no case, such as
            // (EnumCalculation)3.
            string ret = "";
            switch (value)
            {
                case EnumCalculation.Off:
                    ret = Resources.AmpSet_Calc_Off;
                    break;
                case EnumCalculation.Thick:
                    ret = Resources.AmpSet_Calc_Thick;
                    break;
                case EnumCalculation.A_B:
                    ret = Resources.AmpSet_Calc_AB;
                    break;
            }

            return ret;
        }
    }
}
