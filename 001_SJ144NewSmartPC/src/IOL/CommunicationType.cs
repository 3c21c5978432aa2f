namespace IOL
{
    /// <summary>
    /// Protocol of an IO-Link master, as a bit of the mask in the parameter tables
    /// (MasterParameterInfo.PROTOCOLTYPE_UR / PROTOCOLTYPE_SLMP).
    /// </summary>
    public enum CommunicationType : byte
    {
        /// <summary> UR通信 </summary>
        UR = MasterParameterInfo.PROTOCOLTYPE_UR,
        /// <summary> SLMP通信 </summary>
        SLMP = MasterParameterInfo.PROTOCOLTYPE_SLMP
    }
}
