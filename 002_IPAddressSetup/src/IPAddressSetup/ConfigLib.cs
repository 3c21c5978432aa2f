using System.Configuration;

namespace IPAddressSetup
{
    public static class ConfigLib
    {
        /// <summary>
        /// app.configから文字列の取得
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public static string GetConfigration(string target)
        {
            string ret = string.Empty;
            try
            {
                ret = ConfigurationManager.AppSettings[target];

                if (ret == null) 
                {
                    ret = string.Empty;
                }
            }
            catch { }
            return ret;
        }
    }
}
