namespace SJ144_NewSmartPC.Model.AMP
{
    /// <summary>
    /// AMP implements this interface, and its Init rebuilds every setting and lookup table, not
    /// only network-related ones.
    /// </summary>
    public interface IAMP
    {
        /// <summary>
        ///     Method to initialize the setting of AMP-unrelated areas such as networks.
        /// </summary>
        void Init();
    }
}
