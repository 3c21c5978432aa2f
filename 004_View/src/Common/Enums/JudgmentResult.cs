/*
 * Turns raw amplifier judgment bits into a compact four-bit code, and maps single judgment values
 * to localized display names. GetJudgmentResult reads three output bits from judgResult and one
 * timing bit from ampStatus, then packs them into bits 0x1 to 0x8. The IsStatus* methods test
 * those packed bits, so they take that packed code as input, not the raw device words. The enum
 * values use the same bit layout, and GetName resolves only single-bit values.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace View.Common.Enums
{
    public static class JudgmentResult
    {
        /// <summary>
        /// 判定結果
        /// </summary>
        private static readonly int AMPOUTPUT_HIGH = 0x4;
        /// <summary>
        /// Together with AMPOUTPUT_HIGH above, these masks pick bits from the raw words: HIGH, PASS
        /// and LOW come from judgResult and TIMING from ampStatus. GetJudgmentResult moves each one
        /// down to a packed bit.
        /// </summary>
        private static readonly int AMPOUTPUT_PASS = 0x8;
        private static readonly int AMPOUTPUT_LOW = 0x10;
        private static readonly int AMPSTATUS_TIMING = 0x40;

        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumJudgmentResult
        {
            [Display(Name = nameof(View.Properties.Resources.JudgmentResult_High), ResourceType = typeof(View.Properties.Resources))]
            High = 1,
            [Display(Name = nameof(View.Properties.Resources.JudgmentResult_Pass), ResourceType = typeof(View.Properties.Resources))]
            Pass = 2,
            [Display(Name = nameof(View.Properties.Resources.JudgmentResult_Low), ResourceType = typeof(View.Properties.Resources))]
            Low = 4,
            [Display(Name = nameof(View.Properties.Resources.JudgmentResult_Timing), ResourceType = typeof(View.Properties.Resources))]
            Timing = 8,
            none = 0,
        }

        /// <summary>
        /// Returns the localized name for one value. A combined code such as 3 (High and Pass), or
        /// none, matches no case and gives an empty string.
        /// </summary>
        public static string GetName(EnumJudgmentResult vulue)
        {
            var retval = "";
            switch (vulue)
            {
                case EnumJudgmentResult.High: retval = View.Properties.Resources.JudgmentResult_High; break;
                case EnumJudgmentResult.Pass: retval = View.Properties.Resources.JudgmentResult_Pass; break;
                case EnumJudgmentResult.Low: retval = View.Properties.Resources.JudgmentResult_Low; break;
                case EnumJudgmentResult.Timing: retval = View.Properties.Resources.JudgmentResult_Timing; break;
                default: break;
            }
            return retval;
        }

        /// <summary>
        /// HIGH
        /// </summary>
        public static bool IsStatusHigh(int status)
        {
            return (status & 0x1) != 0;
        }
        /// <summary>
        /// OK
        /// </summary>
        public static bool IsStatusPass(int status)
        {
            return (status & 0x2) != 0;
        }
        /// <summary>
        /// LOW
        /// </summary>
        public static bool IsStatusLow(int status)
        {
            return (status & 0x4) != 0;
        }
        /// <summary>
        /// Timeout
        /// </summary>
        public static bool IsStatusTiming(int status)
        {
            return (status & 0x8) != 0;
        }

        /// <summary>
        /// Example: judgResult 0x0C (HIGH and PASS) with ampStatus 0x40 gives 1 + 2 + 8 = 11. The
        /// additions act as a bitwise OR because each target bit is distinct and is added at most
        /// once. Bits outside the four masks are dropped, so 0 in both inputs gives none.
        /// </summary>
        public static int GetJudgmentResult(int judgResult, int ampStatus)
        {
            int ret = (int)EnumJudgmentResult.none;
            if ((judgResult & AMPOUTPUT_HIGH) != 0)
            {
                ret += 1;
            }
            if ((judgResult & AMPOUTPUT_PASS) != 0)
            {
                ret += 2;
            }
            if ((judgResult & AMPOUTPUT_LOW) != 0)
            {
                ret += 4;
            }
            if ((ampStatus & AMPSTATUS_TIMING) != 0)
            {
                ret += 8;
            }
            return ret;
        }

    }
}
