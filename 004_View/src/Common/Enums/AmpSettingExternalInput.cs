/*
 * Lists the two functions an external input can be set to, Timing and Bank, and gives each a
 * localized label. The label comes from the Display attributes and from GetName, which reads the
 * matching Properties.Resources strings.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingExternalInput
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumExternalInput
        {
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_External_Timing")]
            Timing,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_External_Bank")]
            Bank,
        }

        public static string GetName(EnumExternalInput value)
        {
            // Left empty for any value other than 0 (Timing) or 1 (Bank), so an unknown value
            // yields "".
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumExternalInput.Timing:
                    ret = Properties.Resources.AmpSet_External_Timing;
                    break;
                //===============================
                case EnumExternalInput.Bank:
                    ret = Properties.Resources.AmpSet_External_Bank;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
