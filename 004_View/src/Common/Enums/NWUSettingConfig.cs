/*
 * Defines the Manual or Auto configuration choice for the NWU settings, with localized text from
 * both the Display attributes and GetName.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace View.Common.Enums
{
    public static class NWUSettingConfig
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumConfig
        {
            [Display(Name = nameof(View.Properties.Resources.NWUSet_Config_Manual), ResourceType = typeof(View.Properties.Resources))]
            Manual = 0,
            [Display(Name = nameof(View.Properties.Resources.NWUSet_Config_Auto), ResourceType = typeof(View.Properties.Resources))]
            Auto = 1,
        }

        /// <summary>
        /// Returns the localized name, or an empty string for any int cast outside 0 and 1.
        /// </summary>
        public static string GetName(EnumConfig value)
        {
            string name = "";
            switch (value)
            {
                case EnumConfig.Manual: name = View.Properties.Resources.NWUSet_Config_Manual; break; // "Manual"
                case EnumConfig.Auto: name = View.Properties.Resources.NWUSet_Config_Auto; break; // "Auto"
                default: break;
            }
            return name;
        }
    }
}
