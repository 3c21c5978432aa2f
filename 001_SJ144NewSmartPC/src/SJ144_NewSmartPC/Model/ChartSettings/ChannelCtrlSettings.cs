namespace SJ144_NewSmartPC.Model.ChartSettings
{
    /// <summary>
    /// Class that holds settings about the channel of the trend screen.
    /// </summary>
    public class ChannelCtrlSettings
    {
        /// <summary>
        /// Property of whether to show the channel.
        /// </summary>
        public bool CHFlag { get; set; }

        /// <summary>
        /// Property of the channel label.
        /// </summary>
        public string CHLabel { get; set; }

        /// <summary>
        /// Property of the channel color.
        /// </summary>
        public int CHColor { get; set; }

        /// <summary>
        /// Constructor of the ChannelCtrlSettings class.
        /// </summary>
        public ChannelCtrlSettings()
        {
            // New channels start hidden, with an empty label and colour index 0.
            CHFlag = false;
            CHLabel = string.Empty;
            CHColor = 0;
        }
    }
}
