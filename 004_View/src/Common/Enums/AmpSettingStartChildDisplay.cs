/*
 * Lists the display modes shown at start, each with a localized label from Properties.Resources,
 * given both by its Display attribute and by GetName. The first three members take 0, 1 and 2, and
 * the rest are pinned by explicit values 4 through 7, so no member has the value 3.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingStartChildDisplay
    {

        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumStartDisplay
        {
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_Normal")]
            Normal,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_High")]
            High,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_Low")]
            Low,
            /// <summary>
            /// The member is Reso, but its resource key is AmpSet_StartDisplay_Resolution; both the
            /// attribute and the GetName case use that key.
            /// </summary>
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_Resolution")]
            Reso = 4,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_Real")]
            Real = 5,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_CH")]
            CH = 6,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_StartDisplay_Zoom")]
            Zoom = 7,
        }

        /// <summary>
        /// Example: (EnumStartDisplay)5 is Real and returns the AmpSet_StartDisplay_Real string.
        /// </summary>
        public static string GetName(EnumStartDisplay value)
        {
            // An integer of 3, or any value outside 0 to 7, reaches no case and returns "".
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumStartDisplay.Normal:
                    ret = Properties.Resources.AmpSet_StartDisplay_Normal;
                    break;
                //===============================
                case EnumStartDisplay.High:
                    ret = Properties.Resources.AmpSet_StartDisplay_High;
                    break;
                //===============================
                case EnumStartDisplay.Low:
                    ret = Properties.Resources.AmpSet_StartDisplay_Low;
                    break;
                //===============================
                case EnumStartDisplay.Reso:
                    ret = Properties.Resources.AmpSet_StartDisplay_Resolution;
                    break;
                //===============================
                case EnumStartDisplay.Real:
                    ret = Properties.Resources.AmpSet_StartDisplay_Real;
                    break;
                //===============================
                case EnumStartDisplay.CH:
                    ret = Properties.Resources.AmpSet_StartDisplay_CH;
                    break;
                //===============================
                case EnumStartDisplay.Zoom:
                    ret = Properties.Resources.AmpSet_StartDisplay_Zoom;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
