/*
 * Holds the UI language name. It is read from the Language key of app.config with ja-JP as the
 * default, and saved back by adding or updating that key.
 */
using System.Collections.Specialized;
using System.Configuration;

namespace IPAddressSetupView.MainWindow
{
    public class AppSetting
    {
        /// <summary>
        /// app.configから言語の取得
        /// </summary>
        public void ReadAppSettings()
        {
            NameValueCollection appSettings = ConfigurationManager.AppSettings;

            Lang = appSettings["Language"] ?? "ja-JP";
        }

        /// <summary>
        /// app.configから言語の書き込み
        /// </summary>
        public void WriteAppSettings()
        {
            // OpenExeConfiguration(None) opens the program's own config file, so the value saved
            // here is what ReadAppSettings sees on the next start;
            // ConfigurationManager.AppSettings itself is read-only.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationElement setting = configuration.AppSettings.Settings["Language"];
            if (setting == null)
            {
                configuration.AppSettings.Settings.Add("Language", Lang);
            }
            else
            {
                setting.Value = Lang;
            }
            configuration.Save();
        }

        /// <summary>
        /// Empty until it is read from app.config or set from the command line.
        /// </summary>
        public string Lang { get; set; } = string.Empty;
    }
}
