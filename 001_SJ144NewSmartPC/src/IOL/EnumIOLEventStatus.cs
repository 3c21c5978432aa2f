namespace IOL
{
    /// <summary>
    /// IOリンクイベントステータス
    /// </summary>
    public enum EnumIOLEventStatus
    {
        /// <summary> エラーなし</summary>
        NoError = 0,
        /// <summary>　IODDファイルなし</summary>
        NoIODD = 1,
        /// <summary>　正常タイムアウトにより、通信停止中</summary>
        StopCom = 2,
        /// <summary>　不一致(警報)</summary>
        Unmatch = 3,
        /// <summary>　未接続(Event)</summary>
        Unconnect = 4,
        /// <summary>　異常(Error)</summary>
        Error = 5,
        /// <summary>　未登録(Warning)</summary>
        Warning = 6        

    }
}
