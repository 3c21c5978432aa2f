/*
 * Defines the two choices for external output 2 and their localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingExternalOutput02
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumExOut02
        {
            /// <summary>
            /// Calc = 0 is shown with the ExOut02 Off key and Logging = 1 with the ExOut02
            /// Buffering key; neither member name matches its key.
            /// </summary>
            [Display(Name = nameof(Resources.NWUSet_ExOut02_Off), ResourceType = typeof(Resources))]
            Calc = 0,
            [Display(Name = nameof(Resources.NWUSet_ExOut02_Buffering), ResourceType = typeof(Resources))]
            Logging = 1,
        }

        /// <summary>
        /// Returns the same text as the Display attribute, or an empty string for any other int.
        /// </summary>
        public static string GetName(EnumExOut02 value)
        {
            string name = "";
            switch (value)
            {
                case EnumExOut02.Calc: name = Resources.NWUSet_ExOut02_Off; break; // "OFF"
                case EnumExOut02.Logging: name = Resources.NWUSet_ExOut02_Buffering; break; // "Logging"
                default: break;
            }
            return name;
        }
    }
}
