/*
 * Gives the two display-brightness choices, Normal and Off, a localized label in two ways. The
 * Display attributes on the enum members name a resource key, and GetName reads the same
 * Properties.Resources entries directly.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public class AmpSettingDispBrightness
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumBrightness
        {
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_DispBrightness_Normal")]
            Normal,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_DispBrightness_Off")]
            Off,
        }

        public static string GetName(EnumBrightness value)
        {
            // Stays empty when the value matches no case, such as an integer cast outside 0 and 1,
            // so callers get "" rather than an exception.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumBrightness.Normal:
                    ret = Properties.Resources.AmpSet_DispBrightness_Normal;
                    break;
                //===============================
                case EnumBrightness.Off:
                    ret = Properties.Resources.AmpSet_DispBrightness_Off;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
