namespace View.Common.DataStruct
{
    /// <summary>
    /// Bank item of the bank selection list (0 based, as the amp counts banks)
    /// </summary>
    public class DisplayBank
    {
        public DisplayBank(int number)
        {
            Number = number;
        }

        /// <summary>バンク番号</summary>
        public int Number { get; }

        /// <summary>表示名 (BANK0...)</summary>
        public string DisplyName
        {
            get { return "BANK" + Number; }
        }
    }
}
