/*
 * Lists the thickness detection range choices for an amplifier setting and maps each one to
 * localized text. Each member names a Resources key in its Display attribute, and GetName reads
 * those same keys directly from Resources.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using View.Properties;

namespace View.Common.Enums
{
    /// <summary>
    /// アンプ設定：厚さ検出レンジ
    /// </summary>
    public static class AmpSettingDetection
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumDetection
        {
            /// <summary>
            /// 標準
            /// </summary>
            [Display(Name = "AmpSet_Detection_Max", ResourceType = typeof(Resources))]
            Max = 0,
            /// <summary>
            /// 近距離用
            /// </summary>
            [Display(Name = "AmpSet_Detection_Near", ResourceType = typeof(Resources))]
            Near = 1,
            /// <summary>
            /// 長距離用
            /// </summary>
            [Display(Name = "AmpSet_Detection_Far", ResourceType = typeof(Resources))]
            Far = 2,
        }

        public static string GetName(EnumDetection value)
        {
            // Returned empty for any value outside 0 to 2, since no case assigns it.
            string ret = "";
            switch (value)
            {
                case EnumDetection.Max:
                    ret = Resources.AmpSet_Detection_Max;
                    break;
                case EnumDetection.Near:
                    ret = Resources.AmpSet_Detection_Near;
                    break;
                case EnumDetection.Far:
                    ret = Resources.AmpSet_Detection_Far;
                    break;
            }

            return ret;
        }
    }
}
