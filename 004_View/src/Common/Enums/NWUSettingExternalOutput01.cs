/*
 * Defines the two choices for external output 1 and their localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingExternalOutput01
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumExOut01
        {
            /// <summary>
            /// Calc = 0 is shown with the Off resource key and Logging = 1 with the Buffering key,
            /// so the member names do not match their keys.
            /// </summary>
            [Display(Name = nameof(Resources.NWUSet_ExOut01_Off), ResourceType = typeof(Resources))]
            Calc = 0,
            [Display(Name = nameof(Resources.NWUSet_ExOut01_Buffering), ResourceType = typeof(Resources))]
            Logging = 1,
        }

        /// <summary>
        /// Returns the same text as the Display attribute, or an empty string for any other int.
        /// </summary>
        public static string GetName(EnumExOut01 value)
        {
            string name = "";
            switch (value)
            {
                case EnumExOut01.Calc: name = Resources.NWUSet_ExOut01_Off; break; // "OFF"
                case EnumExOut01.Logging: name = Resources.NWUSet_ExOut01_Buffering; break; // "Logging"
                default: break;
            }
            return name;
        }
    }
}
