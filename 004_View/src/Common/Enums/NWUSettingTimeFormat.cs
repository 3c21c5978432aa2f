/*
 * Links the two NWU time-stamp formats to display text and to device codes. ConvertToNWUValue
 * turns a selection into a code to send, and ConvertToEnum turns a received code back into a
 * selection, so Time and DateAndTime both survive a round trip.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using View.Properties;

namespace View.Common.Enums
{
    public static class NWUSettingTimeFormat
    {

        [TypeConverter(typeof(EnumDisplayTypeConverter))]
        public enum EnumTimeFormat
        {
            [Display(Name = nameof(Resources.NWUSet_TimeFormat_Time), ResourceType = typeof(Resources))]
            Time = 0,
            [Display(Name = nameof(Resources.NWUSet_TimeFormat_DateAndTime), ResourceType = typeof(Resources))]
            DateAndTime = 1,
        }

        /// <summary>
        /// Returns the localized name, or an empty string for values other than 0 and 1.
        /// </summary>
        public static string GetName(EnumTimeFormat value)
        {
            string name = "";
            switch (value)
            {
                case EnumTimeFormat.Time: name = Resources.NWUSet_TimeFormat_Time; break; // "時：分：秒"
                case EnumTimeFormat.DateAndTime: name = Resources.NWUSet_TimeFormat_DateAndTime; break; // "日：月：年 日 時：分：秒"
                default: break;
            }
            return name;
        }

        /// <summary>
        /// Maps Time to 0xDB and DateAndTime to 0xCF. The result starts at 0xDB, so an unmatched
        /// value, such as an out-of-range cast, is sent as the Time code.
        /// </summary>
        public static int ConvertToNWUValue(EnumTimeFormat value)
        {
            int retval = 0xDB;
            switch (value)
            {
                case EnumTimeFormat.Time:
                    retval = 0xDB;
                    break; // "0xDB:時：分：秒"
                case EnumTimeFormat.DateAndTime:
                    retval = 0xCF;
                    break; // "0xCF:日：月：年 日 時：分：秒"
                default:
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Reverses ConvertToNWUValue. Any code other than 0xDB or 0xCF, such as 0x00, becomes
        /// Time, so converting it back gives 0xDB, not the original code.
        /// </summary>
        public static EnumTimeFormat ConvertToEnum(int value)
        {
            EnumTimeFormat retval = EnumTimeFormat.Time;
            switch (value)
            {
                case 0xDB:
                    retval = EnumTimeFormat.Time;
                    break; // "0xDB:時：分：秒"
                case 0xCF:
                    retval = EnumTimeFormat.DateAndTime;
                    break; // "0xCF:日：月：年 日 時：分：秒"
                default:
                    break;
            }
            return retval;
        }
    }
}
