/*
 * Holds an IPv4 address as four octets, each kept twice: as an int and as the string a view binds
 * to. Setting either form of an octet updates the other: text that parses as an int is pushed into
 * the int property, and a changed int is written back as its string, with a change notification
 * raised for each. The IPAddress property joins the four ints with dots, and its setter checks a
 * dotted string and writes each part through the string properties, or resets all four to "0".
 * CheckData and the IPAddress setter share isValidValue and its 0 to 255 limits.
 */
using IPAddressSetup.BaseClass;
using IPAddressSetup.Enums;
using System;
using System.Text.RegularExpressions;

namespace IPAddressSetup.InputIPAddress
{
    public class InputIPAddressViewModel : ViewModelBase, IDisposable
    {
        private int _seg01;                    // IPアドレスの第1オクテット
        private string _seg01Str;              // 第1オクテットの文字列表現
        private int _seg02;                    // IPアドレスの第2オクテット
        private string _seg02Str;              // 第2オクテットの文字列表現
        private int _seg03;                    // IPアドレスの第3オクテット
        private string _seg03Str;              // 第3オクテットの文字列表現
        private int _seg04;                    // IPアドレスの第4オクテット
        private string _seg04Str;              // 第4オクテットの文字列表現
        private EnumControlStatus _controlStatus; // コントロールの状態

        #region プロパティ
        /// <summary>
        /// IPアドレスの第1オクテット（0～255の整数値）を保持・通知する
        /// </summary>
        public int IPSeg01
        {
            get { return _seg01; }
            // The inequality check ends the round trip. IPSeg01 = 5 sets _seg01, then Seg01Str =
            // "5", whose setter parses 5 and sets IPSeg01 = 5 again, which now changes nothing and
            // returns.
            set
            {
                if (_seg01 != value)
                {
                    _seg01 = value;
                    // 整数値から文字列表現への変換
                    Seg01Str = _seg01.ToString();
                    RaisePropertyChanged("IPSeg01");
                }
            }
        }

        /// <summary>
        /// 第1オクテットの文字列表現。バインディング用プロパティ
        /// </summary>
        public string Seg01Str
        {
            get { return _seg01Str; }
            // The raw text is stored even if it does not parse, so "abc" or "" leaves IPSeg01 at
            // its old value. There is no range check here: "300" sets IPSeg01 to 300, and only
            // CheckData rejects it. With "007" and a previous value other than 7, the inner call
            // writes Seg01Str back as "7"; if the value was already 7, "007" stays.
            set
            {
                _seg01Str = value;
                if (int.TryParse(value, out int temp))
                {
                    IPSeg01 = temp;
                }
                RaisePropertyChanged("Seg01Str");
            }
        }

        // 第2オクテット（IPSeg02）と第3オクテット（IPSeg03）、第4オクテット（IPSeg04）も同様に実装

        public int IPSeg02
        {
            get { return _seg02; }
            // Same round trip as the first octet, with the inequality check stopping the recursion
            // through Seg02Str.
            set
            {
                if (_seg02 != value)
                {
                    _seg02 = value;
                    Seg02Str = _seg02.ToString();
                    RaisePropertyChanged("IPSeg02");
                }
            }
        }

        public string Seg02Str
        {
            get { return _seg02Str; }
            // Stores the text first, then updates IPSeg02 only when it parses, as for the first
            // octet.
            set
            {
                _seg02Str = value;
                if (int.TryParse(value, out int temp))
                {
                    IPSeg02 = temp;
                }
                RaisePropertyChanged("Seg02Str");
            }
        }

        public int IPSeg03
        {
            get { return _seg03; }
            set
            {
                if (_seg03 != value)
                {
                    _seg03 = value;
                    Seg03Str = _seg03.ToString();
                    RaisePropertyChanged("IPSeg03");
                }
            }
        }

        public string Seg03Str
        {
            get { return _seg03Str; }
            set
            {
                _seg03Str = value;
                if (int.TryParse(value, out int temp))
                {
                    IPSeg03 = temp;
                }
                RaisePropertyChanged("Seg03Str");
            }
        }

        public int IPSeg04
        {
            get { return _seg04; }
            set
            {
                if (_seg04 != value)
                {
                    _seg04 = value;
                    Seg04Str = _seg04.ToString();
                    RaisePropertyChanged("IPSeg04");
                }
            }
        }

        public string Seg04Str
        {
            get { return _seg04Str; }
            set
            {
                _seg04Str = value;
                if (int.TryParse(value, out int temp))
                {
                    IPSeg04 = temp;
                }
                RaisePropertyChanged("Seg04Str");
            }
        }

        /// <summary>
        /// IPアドレスを全体の文字列として取得・設定する
        /// </summary>
        public string IPAddress
        {
            get
            {
                // Built from the int values, not the strings, so text that never parsed is not
                // shown; with Seg02Str "abc" after 10, the second part still reads 10.
                return $"{IPSeg01}.{IPSeg02}.{IPSeg03}.{IPSeg04}";
            }
            set
            {
                var tmp = new int[SEG_SIZE];
                bool isError = false;
                // The pattern is not anchored and only needs a dotted run of four numbers
                // somewhere, so "1.2.3.4.5" matches; the Split count and the per-part check do the
                // real validation.
                if (new Regex(@"[0-9]+\.[0-9]+\.[0-9]+\.[0-9]+").IsMatch(value))
                {
                    var arr = value.Split('.');
                    if (arr.Length == SEG_SIZE)
                    {
                        for (int i = 0; i < SEG_SIZE; i++)
                        {
                            if (!isValidValue(arr[i]))
                            {
                                isError = true;
                                break;
                            }
                            // Parse cannot fail here because isValidValue has just accepted the
                            // same text.
                            tmp[i] = Int32.Parse(arr[i]);
                        }
                    }
                    else
                    {
                        isError = true;
                    }
                }
                else
                {
                    isError = true;
                }
                // tmp is copied to the view only when every part passed, so a partly filled array
                // never shows. Writing through the string properties also updates the ints and
                // raises their notifications.
                if (!isError)
                {
                    // チェック結果がOKだった場合はViewにセット
                    Seg01Str = tmp[0].ToString();
                    Seg02Str = tmp[1].ToString();
                    Seg03Str = tmp[2].ToString();
                    Seg04Str = tmp[3].ToString();
                }
                else
                {
                    // エラーのときは初期値（0）にしてViewにセット
                    Seg01Str = "0";
                    Seg02Str = "0";
                    Seg03Str = "0";
                    Seg04Str = "0";
                }
            }
        }

        /// <summary>
        /// コントロールの状態を保持・通知する
        /// </summary>
        public EnumControlStatus ControlStatus
        {
            get { return _controlStatus; }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                _controlStatus = value;
                RaisePropertyChanged("ControlStatus");
            }
        }
        #endregion

        /// <summary>
        /// Inclusive limits used by isValidValue, and the part count expected by the IPAddress
        /// setter.
        /// </summary>
        private readonly int SEG_SIZE = 4;          // セグメント数（通常は4）
        private readonly int SEGVALUE_MIN = 0;      // 各オクテットの最小値
        private readonly int SEGVALUE_MAX = 255;    // 各オクテットの最大値
        private bool _disposedValue = false;        // Disposeフラグ

        /// <summary>
        /// _seg01 to _seg04 already start at 0, so "0" parses to an unchanged int; only the string
        /// fields are set and their notifications raised.
        /// </summary>
        public InputIPAddressViewModel()
        {
            Seg01Str = "0";
            Seg02Str = "0";
            Seg03Str = "0";
            Seg04Str = "0";
            _controlStatus = EnumControlStatus.Normal;
        }

        /// <summary>
        /// 入力値がすべて有効な整数文字列かチェックする
        /// </summary>
        public bool CheckData()
        {
            // Checks the strings rather than the ints, since a string can hold text such as "abc"
            // or "300" that the int does not reflect.
            bool ret = false;
            if (isValidValue(Seg01Str) &&
                isValidValue(Seg02Str) &&
                isValidValue(Seg03Str) &&
                isValidValue(Seg04Str))
            {
                ret = true;
            }
            return ret;
        }

        #region IDisposable の実装
        /// <summary>
        /// Only records disposal; later calls find the flag set and do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// 文字列が有効な整数かつ指定範囲内であるか判定する
        /// </summary>
        /// <param name="value">判定する値</param>
        /// <returns>有効な場合は true</returns>
        private bool isValidValue(string value)
        {
            bool ret = false;
            // TryParse returns false for null, empty or non-numeric text, and for text beyond the
            // Int32 range such as "99999999999", so these are all invalid.
            if (int.TryParse(value, out int result))
            {
                if (SEGVALUE_MIN <= result && result <= SEGVALUE_MAX)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
