/*
 * Lists the two detection directions for an amplifier setting, 0 and 1, each tied to a Resources
 * key through its Display attribute. GetName returns the localized text for those same keys.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using View.Properties;

namespace View.Common.Enums
{
    /// <summary>
    /// アンプ設定：検出方向
    /// </summary>
    public static class AmpSettingDirection
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumDirection
        {
            /// <summary>
            /// 標準
            /// </summary>
            [Display(Name = "AmpSet_Direction_Normal", ResourceType = typeof(Resources))]
            Normal = 0,
            /// <summary>
            /// 反転
            /// </summary>
            [Display(Name = "AmpSet_Direction_Reverse", ResourceType = typeof(Resources))]
            Reverse = 1,
        }

        public static string GetName(EnumDirection value)
        {
            // Stays empty for any value other than Normal or Reverse.
            string ret = "";
            switch (value)
            {
                case EnumDirection.Normal:
                    ret = Resources.AmpSet_Direction_Normal;
                    break;
                case EnumDirection.Reverse:
                    ret = Resources.AmpSet_Direction_Reverse;
                    break;
            }

            return ret;
        }
    }
}
