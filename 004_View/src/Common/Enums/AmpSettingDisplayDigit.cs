/*
 * Turns a display-digit choice into its decimal step text. Members run from finest to coarsest, so
 * the integer values go from 0 for 0.001 up to 3 for 1.
 */
namespace View.Common.Enums
{
    public static class AmpSettingDisplayDigit
    {
        public enum EnumDisplayDigit
        {
            _0_001,
            _0_01,
            _0_1,
            _1,
        }

        /// <summary>
        /// The text is fixed in code rather than read from resources, so it reads the same in every
        /// language.
        /// </summary>
        public static string GetName(EnumDisplayDigit value)
        {
            // Returned unchanged, as an empty string, for any value outside 0 to 3.
            string ret = "";
            switch (value)
            {
                //===============================
                case EnumDisplayDigit._0_001:
                    ret = "0.001";
                    break;
                //===============================
                case EnumDisplayDigit._0_01:
                    ret = "0.01";
                    break;
                //===============================
                case EnumDisplayDigit._0_1:
                    ret = "0.1";
                    break;
                //===============================
                case EnumDisplayDigit._1:
                    ret = "1";
                    break;
                    //===============================
            }
            return ret;
        }
    }
}
