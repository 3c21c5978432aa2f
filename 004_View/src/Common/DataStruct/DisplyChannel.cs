namespace View.Common.DataStruct
{
    /// <summary>
    /// Channel item of the channel selection lists (1 based)
    /// </summary>
    public class DisplyChannel
    {
        public DisplyChannel(int channelNumber)
        {
            ChannelNumber = channelNumber;
        }

        /// <summary>チャンネル番号</summary>
        public int ChannelNumber { get; }

        /// <summary>表示名 (CH1...)</summary>
        public string DisplyName
        {
            get { return "CH" + ChannelNumber; }
        }
    }
}
