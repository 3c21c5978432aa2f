/*
 * Defines the two choices for external input 2, Cue and Logging, and their localized text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingExternalInput02
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumExIn02
        {
            /// <summary>
            /// Logging = 1 reads the ExIn02 Buffering key, not the ExIn01 one, so the two inputs
            /// can show separate text.
            /// </summary>
            [Display(Name = nameof(Resources.NWUSet_ExIn02_Cue), ResourceType = typeof(Resources))]
            Cue = 0,
            [Display(Name = nameof(Resources.NWUSet_ExIn02_Buffering), ResourceType = typeof(Resources))]
            Logging = 1,
        }

        /// <summary>
        /// Returns the resource text, or an empty string for values other than 0 and 1.
        /// </summary>
        public static string GetName(EnumExIn02 value)
        {
            string name = "";
            switch (value)
            {
                case EnumExIn02.Cue: name = Resources.NWUSet_ExIn02_Cue; break;  // "CUE"
                case EnumExIn02.Logging: name = Resources.NWUSet_ExIn02_Buffering; break;  // "Logging"
                default: break;
            }
            return name;
        }
    }
}
