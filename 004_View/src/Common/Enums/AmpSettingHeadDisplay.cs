/*
 * Holds the On/Off choice for the head display and its localized label. The label is exposed
 * through the Display attributes and through GetName, which looks it up directly in
 * Properties.Resources.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingHeadDisplay
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumHeadDisplay
        {
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_HeadDisplay_On")]
            On,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_HeadDisplay_Off")]
            Off,
        }

        public static string GetName(EnumHeadDisplay value)
        {
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumHeadDisplay.On:
                    ret = Properties.Resources.AmpSet_HeadDisplay_On;
                    break;
                //===============================
                case EnumHeadDisplay.Off:
                    ret = Properties.Resources.AmpSet_HeadDisplay_Off;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
