/*
 * Lists the language options (None first, then English, Japanese, Chinese and Korea) and maps each
 * to a localized label through Display attributes and GetName. For each member, both lookups name
 * the same AmpSet_Language_* resource key, so the labels agree. Adding a language needs a member,
 * an attribute and a case.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingLanguage
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumLanguage
        {
            /// <summary>なし</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Language_None")]
            None,
            /// <summary>英語</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Language_English")]
            English,
            /// <summary>日本語</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Language_Japanese")]
            Japanese,
            /// <summary>中国語</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Language_Chinese")]
            Chinese,
            /// <summary>韓国語</summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Language_Korea")]
            Korea,
        }

        /// <summary>
        /// Example: (EnumLanguage)2 is Japanese and returns the AmpSet_Language_Japanese string; a
        /// value of 5 or more matches no case.
        /// </summary>
        public static string GetName(EnumLanguage value)
        {
            // Returned unchanged, as an empty string, when no case matches.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumLanguage.None:
                    ret = Properties.Resources.AmpSet_Language_None;
                    break;
                //===============================
                case EnumLanguage.English:
                    ret = Properties.Resources.AmpSet_Language_English;
                    break;
                //===============================
                case EnumLanguage.Japanese:
                    ret = Properties.Resources.AmpSet_Language_Japanese;
                    break;
                //===============================
                case EnumLanguage.Chinese:
                    ret = Properties.Resources.AmpSet_Language_Chinese;
                    break;
                //===============================
                case EnumLanguage.Korea:
                    ret = Properties.Resources.AmpSet_Language_Korea;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
