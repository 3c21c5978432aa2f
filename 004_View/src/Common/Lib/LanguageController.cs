using System.Globalization;
using View.Properties;

namespace View.Common.Lib
{
    /// <summary>
    /// The display language: the culture set by ResourceService.ChangeCulture, else the UI culture
    /// </summary>
    public static class LanguageController
    {
        public enum EnumDispLanguage
        {
            en_US,
            ja_JP,
            zh_CN,
            ko_KR,
            de_DE,
            es_ES,
        }

        /// <summary>
        /// 表示言語の取得 (English for any language not listed)
        /// </summary>
        public static EnumDispLanguage GetLanguage()
        {
            CultureInfo culture = Resources.Culture ?? CultureInfo.CurrentUICulture;
            switch (culture.TwoLetterISOLanguageName)
            {
                case "ja": return EnumDispLanguage.ja_JP;
                case "zh": return EnumDispLanguage.zh_CN;
                case "ko": return EnumDispLanguage.ko_KR;
                case "de": return EnumDispLanguage.de_DE;
                case "es": return EnumDispLanguage.es_ES;
                default: return EnumDispLanguage.en_US;
            }
        }
    }
}
