namespace SJ144_NewSmartPC.Model.NetworkInfo
{
    /// <summary>
    /// Interface class of NetworkInfo class.
    /// </summary>
    interface INetworkInfo
    {
        /// <summary>
        /// Method to connect to the NWU.
        /// </summary>
        /// <returns>Result of the connection.</returns>
        int Connect();

        /// <summary>
        /// Method to disconnect the connection.
        /// </summary>
        /// <returns>Result of the disconnection.</returns>
        int Disconnect();

        /// <summary>
        /// Method to send a command to NWU.
        /// </summary>
        /// <param name="srCommand">NWU command.</param>
        /// <param name="recvSize">Size of the command to be retrieved.</param>
        /// <returns>Result of the command sending.</returns>
        int SendCommand(string srCommand, int recvSize);

        /// <summary>
        /// Method to obtain the Nebula Link Unit version information.
        /// </summary>
        /// <returns>Result of the processing.</returns>
        int GetNWUVersion();

        /// <summary>
        /// Method to obtain the number of amplifiers connected to the NWU.
        /// </summary>
        /// <returns>Result of the processing.</returns>
        int GetAMPNum();

        /// <summary>
        /// Method to fetch settings of the connected amplifier from NLU.
        /// </summary>
        /// <param name="classID">Class ID.</param>
        /// <param name="instanceID">Instance ID within a specific class.</param>
        /// <param name="attributeID">Attribute ID.</param>
        /// <returns>Result of the processing.</returns>
        int GetNWUSetting(int classID, int instanceID, int attributeID);

        /// <summary>
        /// Method to change the settings of the amplifier connected to the NLU.
        /// </summary>
        /// <param name="classID">Class ID.</param>
        /// <param name="instanceID">Instance ID within a specific class.</param>
        /// <param name="attributeID">Attribute ID.</param>
        /// <param name="value">Value.</param>
        /// <returns>Result of the processing.</returns>
        int SetNWUSetting(int classID, int instanceID, int attributeID, string value);

        /// <summary>
        /// Method to get the amplifier setting for Nebula.
        /// </summary>
        /// <param name="ch">Sensor channel number.</param>
        /// <param name="index">Setting index.</param>
        /// <returns>Result of the processing.</returns>
        int GetAMPSetting(int ch, int index);

        /// <summary>
        /// Method to set values for amplifier settings for Nebula.
        /// </summary>
        /// <param name="ch">Sensor channel number.</param>
        /// <param name="index">Setting index.</param>
        /// <param name="value">Amplifier setting value.</param>
        /// <returns>Result of the processing.</returns>
        int SetAMPSetting(int ch, int index, string value);

        /// <summary>
        /// Method to retrieve measured data.
        /// </summary>
        /// <returns>Result of the processing.</returns>
        int GetMeasuredData();

        /// <summary>
        /// Method to get flowrate data.
        /// </summary>
        /// <param name="FlowNum">Data length.</param>
        /// <param name="SendFlag">String to send.</param>
        /// <returns>Result of the processing.</returns>
        int GetFlowData(int FlowNum, bool SendFlag);
    }
}
