/*
 * Names the two output-logic settings, N_O and N_C, and turns each into the fixed text "N.O." or
 * "N.C.". These labels are literals, not resources, so they read the same in every language.
 */
using View.Common.Enums;

namespace View.Common.Enums
{
    public static class AmpSettingOutputLogic
    {
        public enum EnumOutputLogic
        {
            /// <summary>N.O.</summary>
            N_O,
            /// <summary>N.C.</summary>
            N_C,
        }

        public static string GetName(EnumOutputLogic value)
        {
            // Empty for any value other than 0 or 1.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumOutputLogic.N_O:
                    ret = "N.O.";
                    break;
                //===============================
                case EnumOutputLogic.N_C:
                    ret = "N.C.";
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
