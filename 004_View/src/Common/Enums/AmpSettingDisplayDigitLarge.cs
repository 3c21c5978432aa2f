/*
 * Maps the three coarser display-digit steps to their decimal text. Numbering starts at 1, so
 * _0_01 is 1, _0_1 is 2 and _1 is 3, the same integers these steps have in AmpSettingDisplayDigit.
 */
namespace View.Common.Enums
{
    public static class AmpSettingDisplayDigitLarge
    {
        public enum EnumDisplayDigit
        {
            _0_01 = 1,
            _0_1,
            _1,
        }

        public static string GetName(EnumDisplayDigit value)
        {
            // A cast of 0 names no member here, so it falls through every case and returns this
            // empty string.
            string ret = "";
            switch (value)
            {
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
