/*
 * Holds the choice between Button and ExternalInput, with localized labels. The labels come from
 * the Display attributes and from GetName, which reads the same two Properties.Resources strings.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingInputSelect
    {
        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumInputSelect
        {
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Input_Button")]
            Button,
            [Display(ResourceType = typeof(Properties.Resources), Name = "AmpSet_Input_External")]
            ExternalInput,
        }

        public static string GetName(EnumInputSelect value)
        {
            // Empty for values other than 0 and 1.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumInputSelect.Button:
                    ret = Properties.Resources.AmpSet_Input_Button;
                    break;
                //===============================
                case EnumInputSelect.ExternalInput:
                    ret = Properties.Resources.AmpSet_Input_External;
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
