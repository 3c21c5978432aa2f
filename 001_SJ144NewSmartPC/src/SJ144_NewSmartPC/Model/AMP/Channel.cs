namespace SJ144_NewSmartPC.Model.AMP
{
    public class Channel
    {
        /// <summary>
        ///     Property of the running mode.
        /// </summary>
        public int Unit { get; set; }

        /// <summary>
        ///     Constructor of the Channel class.
        /// </summary>
        public Channel()
        {
            // All defaults live in Init, so that re-initialising a channel matches a new one.
            Init();
        }

        /// <summary>
        ///     Method to initialize the Channel setting.
        /// </summary>
        public void Init()
        {
            Unit = 0;
        }

        /// <summary>
        ///     Method for deep copying this class.
        /// </summary>
        /// <returns>Copied class.</returns>
        public Channel DeepCopy()
        {
            // A shallow clone is enough here because the only field is an int.
            return (Channel) MemberwiseClone();
        }
    }
}
