/*
 * Reads app.config appSettings values by key, either as a string that is empty rather than null
 * when missing or unreadable, or as an integer that falls back to 0.
 */
using System.Configuration;

namespace IPAddressSetup
{
    public static class ConfigLib
    {
        /// <summary>
        /// ログ出力に必要なディスク空き容量(MB)の既定値
        /// </summary>
        public const int DEFAULT_AVAILABLE_FREESPACE = 500;

        /// <summary>
        /// app.configから文字列の取得
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static string GetConfigration(string target)
        {
            string ret = string.Empty;
            // Any exception while reading the configuration is swallowed and leaves ret empty.
            try
            {
                ret = ConfigurationManager.AppSettings[target];

                // AppSettings yields null for an absent key, and mapping it to empty lets callers
                // skip null checks.
                if (ret == null) 
                {
                    ret = string.Empty;
                }
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// app.configから整数の取得 (0 when missing or not a number)
        /// </summary>
        public static int GetConfigurationAsInt(string target)
        {
            // TryParse writes 0 on failure, so '' and 'abc' give 0 while '500' gives 500; the bool
            // result is not needed.
            int.TryParse(GetConfigration(target), out int ret);
            return ret;
        }
    }
}
