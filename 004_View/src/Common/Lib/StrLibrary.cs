/*
 * Checks strings against regular expressions for numeric input and for text shaped like an IPv4
 * address. Each pattern is built on the first call that needs it and kept in a static field. The
 * decimal patterns embed the NumberDecimalSeparator of CurrentUICulture at that moment, so later
 * culture changes do not affect them. As with Regex.IsMatch, a null input throws
 * ArgumentNullException.
 */
using System.Text.RegularExpressions;
using System.Globalization;

namespace View.Common.Lib
{
    /// <summary>
    /// 文字列に関するLibrary
    /// </summary>
    public class StrLibrary
    {
        #region Regex
        private static Regex _regEx_Input_number;
        private static Regex _regEx_Input_number_minus;
        private static Regex _regEx_Input_number_decimal;
        private static Regex _regEx_Input_number_decimal_minus;

        private static Regex _regEx_9999_999_minus;
        private static Regex _regEx_9999_minus; // これは共通部品化
        private static Regex _regEx_99999_999_minus;
        private static Regex _regEx_99999_minus; // これは共通部品化
        private static Regex _regEx_999_minus;  // これは共通部品化
        private static Regex _regEx_999_99_minus;

        private static Regex _regEx_IPAddress;

        /// <summary>
        /// 0～9
        /// </summary>
        public static bool IsMatch_Input_number(string input)
        {
            if (_regEx_Input_number == null)
            {
                // The pattern is a single unanchored character class, so the result is true when
                // the input contains at least one digit anywhere. For example, "a1" is true and
                // "ab" is false.
                _regEx_Input_number = new Regex(@"[0-9]");
            }

            return _regEx_Input_number.IsMatch(input);
        }

        /// <summary>
        /// 0～9,-
        /// </summary>
        public static bool IsMatch_Input_number_minus(string input)
        {
            if (_regEx_Input_number_minus == null)
            {
                // Also unanchored, so "-" alone or "x-y" is true.
                _regEx_Input_number_minus = new Regex(@"[0-9\-]");
            }

            return _regEx_Input_number_minus.IsMatch(input);
        }

        /// <summary>
        /// 0～9,小数点
        /// </summary>
        public static bool IsMatch_Input_decimal(string input)
        {
            if (_regEx_Input_number_decimal == null)
            {
                string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                // The separator is escaped inside the character class, so "." or "," is taken
                // literally.
                _regEx_Input_number_decimal = new Regex(@"[0-9\" + decimalSeparator + "]");
            }

            return _regEx_Input_number_decimal.IsMatch(input);
        }

        /// <summary>
        /// 0～9,小数点,-
        /// </summary>
        public static bool IsMatch_Input_decimal_minus(string input)
        {
            if (_regEx_Input_number_decimal_minus == null)
            {
                string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                _regEx_Input_number_decimal_minus = new Regex(@"[0-9\" + decimalSeparator + @"\-]");
            }

            return _regEx_Input_number_decimal_minus.IsMatch(input);
        }

        /// <summary>
        /// 0～9999、-付き。または、0～9999.999。
        /// （-なしの場合は意味がないが、現在共通入力条件の部品化ができていないため共通できない。）
        /// </summary>
        public static bool IsMatch_9999_999_minus(string target)
        {
            if (_regEx_9999_minus == null)
            {
                // Anchored: an optional leading minus and one to four digits, so "-1234" is true
                // and "12345" is false.
                _regEx_9999_minus = new Regex(@"^[\-]??[0-9]{1,4}$");
            }
            if (_regEx_9999_999_minus == null)
            {
                string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                // Requires one to four digits, the separator, then one to three digits. With "."
                // as the separator, "12.5" is true, while "12." and "12.5678" are false. The
                // method accepts either this form or the integer form.
                _regEx_9999_999_minus = new Regex(@"^[\-]??[0-9]{1,4}\" + decimalSeparator + @"[0-9]{1,3}$");
            }
            return _regEx_9999_999_minus.IsMatch(target) || _regEx_9999_minus.IsMatch(target);
        }

        /// <summary>
        /// 0～99999、-付き。または、0～99999.999。
        /// （-なしの場合は意味がないが、現在共通入力条件の部品化ができていないため共通できない。）
        /// </summary>
        public static bool IsMatch_99999_999_minus(string target)
        {
            if (_regEx_99999_minus == null)
            {
                // Same as the 9999 form but with up to five integer digits, so "-99999" is true.
                _regEx_99999_minus = new Regex(@"^[\-]??[0-9]{1,5}$");
            }
            if (_regEx_99999_999_minus == null)
            {
                string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                // With "." as the separator, "12345.678" is true and "123456.1" is false.
                _regEx_99999_999_minus = new Regex(@"^[\-]??[0-9]{1,5}\" + decimalSeparator + @"[0-9]{1,3}$");
            }
            return _regEx_99999_999_minus.IsMatch(target) || _regEx_99999_minus.IsMatch(target);
        }

        /// <summary>
        /// 0～999、-付き。または、0～999.99。
        /// （0～999、-付きは他の物と共通できていない）
        /// </summary>
        public static bool IsMatch_999_99_minus(string target)
        {
            if (_regEx_999_minus == null)
            {
                // Allows up to three integer digits with an optional minus.
                _regEx_999_minus = new Regex(@"^[\-]??[0-9]{1,3}$");
            }
            if (_regEx_999_99_minus == null)
            {
                string decimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                // Allows at most two fraction digits, so "999.99" is true and "1.234" is false
                // when "." is the separator.
                _regEx_999_99_minus = new Regex(@"^[\-]??[0-9]{1,3}\" + decimalSeparator + @"[0-9]{1,2}$");
            }
            return _regEx_999_99_minus.IsMatch(target) || _regEx_999_minus.IsMatch(target);
        }

        /// <summary>
        /// IPアドレスっぽい文字列の場合、true
        /// </summary>
        /// <returns></returns>
        public static bool IsIPAddress(string target)
        {
            if (_regEx_IPAddress == null)
            {
                _regEx_IPAddress = new Regex(@"[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+");
            }
            return  _regEx_IPAddress.IsMatch(target);
        }

        #endregion Regex
    }
}
