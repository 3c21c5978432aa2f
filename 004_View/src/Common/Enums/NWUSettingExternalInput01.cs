/*
 * Defines the two choices for external input 1, Cue and Logging, and their localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingExternalInput01
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumExIn01
        {
            /// <summary>
            /// Logging = 1 takes its text from the Buffering resource key, so the member name and
            /// the key differ.
            /// </summary>
            [Display(Name = nameof(Resources.NWUSet_ExIn01_Cue), ResourceType = typeof(Resources))]
            Cue = 0,
            [Display(Name = nameof(Resources.NWUSet_ExIn01_Buffering), ResourceType = typeof(Resources))]
            Logging = 1,
        }

        /// <summary>
        /// Returns the resource text, or an empty string for values other than 0 and 1.
        /// </summary>
        public static string GetName(EnumExIn01 value)
        {
            string name = "";
            switch (value)
            {
                case EnumExIn01.Cue: name = Resources.NWUSet_ExIn01_Cue; break; // "CUE"
                case EnumExIn01.Logging: name = Resources.NWUSet_ExIn01_Buffering; break; // "Logging"
                default: break;
            }
            return name;
        }
    }
}
