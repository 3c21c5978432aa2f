/*
 * Builds the ASCII request lines sent to the unit: each method joins a two-letter command code and
 * its comma-separated fields, and ends the line with CR LF. The channel-addressed commands AR, AW
 * and AD write the channel and the register as two-digit uppercase hex. The class-addressed
 * commands NR, NW, DR, DW, GR, GW and SR accept only fixed class and instance pairs and write
 * their IDs in unpadded hex. Any argument outside the accepted ranges makes a method return
 * string.Empty instead of a command, so callers must test for an empty result before sending. The
 * class holds no state, so one instance can serve every request.
 */
namespace SJ144_NewSmartPC.Model.NetworkInfo
{
    /// <summary>
    /// The public class and instance ID constants below are the only values the class-addressed
    /// builders accept; any pair outside them yields string.Empty.
    /// </summary>
    public class CommandInfo
    {
        /// <summary>
        /// CLASSID_IDENTIFY
        /// </summary>
        public const int    CLASSID_IDENTIFY = 0x01;

        /// <summary>
        /// CLASSID_EVENTLOG
        /// </summary>
        public const int    CLASSID_EVENTLOG = 0x41;

        /// <summary>
        /// CLASSID_TCPIPIF
        /// </summary>
        public const int    CLASSID_TCPIPIF = 0xF5;

        /// <summary>
        /// CLASSID_ETHERNETLINK
        /// </summary>
        public const int    CLASSID_ETHERNETLINK = 0xF6;

        /// <summary>
        /// CLASSID_UNITMANAGEMENT
        /// </summary>
        public const int    CLASSID_UNITMANAGEMENT = 0x390;

        /// <summary>
        /// CLASSID_ERRORSTATUS
        /// </summary>
        public const int    CLASSID_ERRORSTATUS = 0x391;

        /// <summary>
        /// INSTANCEID_IDENTIFY
        /// </summary>
        public const int    INSTANCEID_IDENTIFY = 0x01;

        /// <summary>
        /// INSTANCEID_TCPIPIF
        /// </summary>
        public const int    INSTANCEID_TCPIPIF = 0x01;

        /// <summary>
        /// INSTANCEID_ETHERNETLINK
        /// </summary>
        public const int    INSTANCEID_ETHERNETLINK = 0x01;

        /// <summary>
        /// INSTANCEID_UNITMANAGEMENT
        /// </summary>
        public const int    INSTANCEID_UNITMANAGEMENT = 0x01;

        /// <summary>
        /// INSTANCEID_EVENTLOG
        /// </summary>
        public const int    INSTANCEID_EVENTLOG = 0x00;

        /// <summary>
        /// INSTANCEID_ERRORSTATUS
        /// </summary>
        public const int    INSTANCEID_ERRORSTATUS = 0x01;

        /// <summary>
        /// Receive sizes for each command's reply. The 1024 values equal
        /// CommunicationInfo.TEMP_BUFFER_SIZE, the largest recvSize that CommunicationInfo.Receive
        /// accepts. At that size Receive keeps reading until it has 1024 bytes, the stream ends, an
        /// ASCII line ends or the read times out.
        /// </summary>
        public const int VG_RECV_SIZE = 13;
        public const int AR_RECV_SIZE = 22;
        public const int AW_RECV_SIZE = 16;
        public const int AD_RECV_SIZE = 23;
        public const int NR_RECV_SIZE = 1024;
        public const int NW_RECV_SIZE = 14;
        public const int DR_RECV_SIZE = 1024;
        public const int DW_RECV_SIZE = 17;
        public const int GR_RECV_SIZE = 1024;
        public const int GW_RECV_SIZE = 15;
        public const int SR_RECV_SIZE = 1024;
        public const int MA_RECV_SIZE = 189;
        public const int RF_RECV_SIZE = 7;
        public const int NF_RECV_SIZE = 7;
        public const int NS_RECV_SIZE = 7;


		public const int MF_PACK_NUM = 3;
		/// <summary>
		/// MF_DATA_NUM has the same value as NWU.FLOWDATA_NUM, 300.
		/// </summary>
		public const int MF_DATA_NUM = 300;
		public const int MF_HEADER_NUM = 7;



		/// <summary>
		/// Upper bound for ch in CheckParameterRange (0x10 = 16); it equals NWU.MAX_AMP_NUM.
		/// </summary>
		private const int    CHNUM_MAX = 0x10;
        private const string VG_COMMAND = "VG";
        private const string AR_COMMAND = "AR";
        private const string AW_COMMAND = "AW";
        private const string AD_COMMAND = "AD";
        private const string NR_COMMAND = "NR";
        private const string NW_COMMAND = "NW";
        private const string DR_COMMAND = "DR";
        private const string DW_COMMAND = "DW";
        private const string MA_COMMAND = "MA";
        private const string MF_COMMAND = "MF";
        private const string GR_COMMAND = "GR";
        private const string GW_COMMAND = "GW";
        private const string SR_COMMAND = "SR";
        private const string RF_COMMAND = "RF";
        private const string NF_COMMAND = "NF";
        private const string NS_COMMAND = "NS";
        /// <summary>
        /// Fixed fourth field that AR and AW append after the register index; AD does not use it.
        /// </summary>
        private const string INDEX2 = "00";
        /// <summary>
        /// Fields are joined by commas and every command ends with CR LF, the same line end that
        /// CommunicationInfo.Receive checks for in ASCII mode.
        /// </summary>
        private const string COMMAND_DELIMITER = ",";
        private const string CRLF = "\r\n";

        /// <summary>
        /// Nothing to set up; every builder works only from its arguments and the constants.
        /// </summary>
        public CommandInfo()
        {
        }

        /// <summary>
        /// 引数のchとindexが適切な範囲内かをチェック
        /// </summary>
        /// <param name="ch">検査対象ch</param>
        /// <param name="index">検査対象index</param>
        /// <returns>true 適切な範囲内、false 適切な範囲外</returns>
        private bool CheckParameterRange(int ch, int index)
        {
            // 1〜16のchだそうです。
            if (ch <= 0 || CHNUM_MAX < ch)
            {
                // Channel 0, negative channels and anything above 16 are refused, so a zero-based
                // channel number has to be made 1-based before it is passed in.
                return false;
            }

            // 0x00 ~ 0xFFrange.
            if (index < 0 || 0xFF < index)
            {
                // The index must fit in one byte, so the X2 format used by the callers always
                // yields exactly two hex digits.
                return false;
            }

            return true;
        }


        /// <summary>
        /// VG用コマンド作成
        /// </summary>
        /// <returns>文字列 コマンド</returns>
        public string GetVGCommand()
        {
            // VG takes no fields; the result is always "VG" followed by CR LF.
            return VG_COMMAND + CRLF;
        }

        /// <summary>
        /// AR用コマンド作成
        /// </summary>
        /// <param name=ch>検測値 1～16のchだそうです。15の桁をASCII</param>
        /// <param name=index>Register ID 0x00 ~ 0xFFrange.2ケタASCII</param>
        /// <returns>文字列 コマンド</returns>
        public string GetARCommand(int ch, int index)
        {
            // Shared range check: ch must be 1 to 16 and the register index 0 to 0xFF.
            if (!CheckParameterRange(ch, index))
            {
                return string.Empty;
            }

            // X2 pads to two uppercase hex digits, e.g. ch 3 → "03" and index 26 → "1A".
            string sch = ch.ToString("X2");
            string sindex = index.ToString("X2");

            if (string.IsNullOrEmpty(sch) || string.IsNullOrEmpty(sindex))
            {
                return string.Empty; 
            }
            // Example: GetARCommand(3, 0x1A) returns "AR,03,1A,00" plus CR LF.
            return AR_COMMAND + COMMAND_DELIMITER + sch + COMMAND_DELIMITER + sindex + COMMAND_DELIMITER + INDEX2 + CRLF;
        }

        /// <summary>
        /// AW用コマンド作成
        /// </summary>
        /// <param name=ch>検測値 1～16のchだそうです。15の桁をASCII</param>
        /// <param name=index>Register ID 0x00 ~ 0xFFrange.2ケタASCII</param>
        /// <returns>文字列 コマンド</returns>
        public string GetAWCommand(int ch, int index, string value)
        {
            if (!CheckParameterRange(ch, index))
            {
                return string.Empty;
            }

            // value is the register value already in text form and must be 1 to 8 characters long;
            // it is not converted or padded here, so the caller formats it. value must not be
            // null.
            if (value.Length < 1 || value.Length > 8)
            {
                return string.Empty;
            }

            string sch = ch.ToString("X2");
            string sindex = index.ToString("X2");

            if (string.IsNullOrEmpty(sch) || string.IsNullOrEmpty(sindex) || string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            // Example: GetAWCommand(1, 0x10, "0000000A") returns "AW,01,10,00,0000000A" plus CR
            // LF.
            return AW_COMMAND + COMMAND_DELIMITER + sch + COMMAND_DELIMITER + sindex + COMMAND_DELIMITER + INDEX2 + COMMAND_DELIMITER + value + CRLF;
        }

        /// <summary>
        /// AD用コマンド作成
        /// </summary>
        /// <param name=ch>検測値 1～16のchだそうです。15の桁をASCII</param>
        /// <param name=commandid>Request ID 0x00 ~ 0xFFrange.2ケタASCII</param>
        /// <param name=data>下位8byte</param>
        /// <returns>文字列 コマンド</returns>
        public string GetADCommand(int ch, int commandid,int data)
        {
            // commandid takes the place of the register index in the range check, so it must be 0
            // to 0xFF; the AD enum values in NWU (0x10 to 0x27) fall inside this range.
            if (!CheckParameterRange(ch, commandid))
            {
                return string.Empty;
            }


            string sch = ch.ToString("X2");
            string sindex = commandid.ToString("X2");
            // The data field is the value as at least four hex digits followed by eight zeros. For
            // data 1 this is "0001" + "00000000", 12 characters. Data above 0xFFFF, or below zero
            // (which formats as eight digits), produces more than four digits and is refused by
            // the length check below.
            string sdata = data.ToString("X4") +"00000000";

            if (sdata.Length > 12)
            {
                return string.Empty;
            }


			if (string.IsNullOrEmpty(sch) || string.IsNullOrEmpty(sindex) || string.IsNullOrEmpty(sdata))
            {
                return string.Empty;
            }
            // Example: GetADCommand(1, 0x23, 1) returns "AD,01,23,000100000000" plus CR LF. Unlike
            // AR and AW, no INDEX2 field is added.
            return AD_COMMAND + COMMAND_DELIMITER + sch + COMMAND_DELIMITER + sindex + COMMAND_DELIMITER + sdata + CRLF;
        }

        /// <summary>
        /// NR用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="attributeID">attribute ID</param>
        /// <returns>文字列 コマンド</returns>
        public string GetNRCommand(int classID, int instanceID, int attributeID)
        {
            // The nested checks accept three pairs: TCPIPIF/1, IDENTIFY/1 and ETHERNETLINK/1.
            // string.Empty is returned only when none of them match.
            if (classID != CLASSID_TCPIPIF || instanceID != INSTANCEID_TCPIPIF)
            {
                if (classID != CLASSID_IDENTIFY || instanceID != INSTANCEID_IDENTIFY)
                {
                    if (classID != CLASSID_ETHERNETLINK || instanceID != INSTANCEID_ETHERNETLINK)
                    {
                        return string.Empty;
                    }
                }
            }

            // attributeID must fit in one byte; outside 0 to 0xFF no command is built.
            if (attributeID < 0 || 0xFF < attributeID)
            {
                return string.Empty;
            }


            // Unlike the channel commands, "X" adds no padding: class 0xF5 → "F5", instance 1 →
            // "1" and attribute 5 → "5".
            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sattributeID = attributeID.ToString("X");

            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sattributeID))
            {
                return string.Empty;
            }

            // Example: GetNRCommand(CLASSID_TCPIPIF, INSTANCEID_TCPIPIF, 5) returns "NR,F5,1,5"
            // plus CR LF.
            return NR_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sattributeID + CRLF;
        }

        /// <summary>
        /// NW用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="attributeID">attribute ID</param>
        /// <param name="value">value</param>
        /// <returns>文字列 コマンド</returns>
        public string GetNWCommand(int classID, int instanceID, int attributeID, string value)
        {
            // Writes are narrower than NR reads: only the TCPIPIF class with instance 1 is
            // accepted.
            if (classID != CLASSID_TCPIPIF || instanceID != INSTANCEID_TCPIPIF)
            {
                return string.Empty;
            }

            if (attributeID < 0 || 0xFF < attributeID)
            {
                return string.Empty;
            }

            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sattributeID = attributeID.ToString("X");

            // value is appended as given; an empty or null value yields no command.
            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sattributeID) || string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return NW_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sattributeID + COMMAND_DELIMITER + value + CRLF;
        }

        /// <summary>
        /// DR用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="AttributeID">attribute ID</param>
        /// <returns>文字列 コマンド</returns>
        public string GetDRCommand(int classID, int instanceID, int AttributeID)
        {
            // Only the unit management class (0x390) with instance 1 is accepted.
            if (classID != CLASSID_UNITMANAGEMENT || instanceID != INSTANCEID_UNITMANAGEMENT)
            {
                return string.Empty;
            }

            if (AttributeID < 0 || 0xFF < AttributeID)
            {
                return string.Empty;
            }

            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sAttributeID = AttributeID.ToString("X");

            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sAttributeID))
            {
                return string.Empty;
            }

            // Example: GetDRCommand(CLASSID_UNITMANAGEMENT, INSTANCEID_UNITMANAGEMENT, 0x0B)
            // returns "DR,390,1,B" plus CR LF.
            return DR_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sAttributeID + CRLF;
        }

        /// <summary>
        /// DW用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="AttributeID">attribute ID</param>
        /// <param name="value">value</param>
        /// <returns>文字列 コマンド</returns>
        public string GetDWCommand(int classID, int instanceID, int AttributeID, string value)
        {
            // DW accepts two pairs, unit management/1 and IDENTIFY/1; any other pair returns
            // string.Empty.
            if (classID != CLASSID_UNITMANAGEMENT || instanceID != INSTANCEID_UNITMANAGEMENT)
            {
                if (classID != CLASSID_IDENTIFY || instanceID != INSTANCEID_IDENTIFY)
                {
                    return string.Empty;
                }
            }

            if (AttributeID < 0 || 0xFF < AttributeID)
            {
                return string.Empty;
            }

            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sAttributeID = AttributeID.ToString("X");

            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sAttributeID) || string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            // value must be non-empty and is sent unchanged after the attribute field.
            return DW_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sAttributeID + COMMAND_DELIMITER + value + CRLF;
        }

        /// <summary>
        /// GR用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="attributeID">attribute ID</param>
        /// <returns>文字列 コマンド</returns>
        public string GetGRCommand(int classID, int instanceID, int attributeID)
        {
            // GR and GW share the event log class 0x41, whose instance ID is 0 rather than 1.
            if (classID != CLASSID_EVENTLOG || instanceID != INSTANCEID_EVENTLOG)
            {
                return string.Empty;
            }

            if (attributeID < 0 || 0xFF < attributeID)
            {
                return string.Empty;
            }

            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sattributeID = attributeID.ToString("X");

            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sattributeID))
            {
                return string.Empty;
            }

            // Example: with attribute 0x21 this returns "GR,41,0,21" plus CR LF; instance 0
            // formats as "0", not as an empty field.
            return GR_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sattributeID + CRLF;
        }

        /// <summary>
        /// GW用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="attributeID">attribute ID</param>
        /// <param name="value">value</param>
        /// <returns>文字列 コマンド</returns>
        public string GetGWCommand(int classID, int instanceID, int attributeID, string value)
        {
            // Same class, instance and attribute rules as GR; only the extra value field differs.
            if (classID != CLASSID_EVENTLOG || instanceID != INSTANCEID_EVENTLOG)
            {
                return string.Empty;
            }

            if (attributeID < 0 || 0xFF < attributeID)
            {
                return string.Empty;
            }

            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sattributeID = attributeID.ToString("X");

            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sattributeID) || string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return GW_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sattributeID + COMMAND_DELIMITER + value + CRLF;
        }

        /// <summary>
        /// SR用コマンド作成
        /// </summary>
        /// <param name="classID">class ID</param>
        /// <param name="instanceID">instance ID</param>
        /// <param name="attributeID">attribute ID</param>
        /// <returns>文字列 コマンド</returns>
        public string GetSRCommand(int classID, int instanceID, int attributeID)
        {
            // Only the error status class 0x391 with instance 1 is accepted.
            if (classID != CLASSID_ERRORSTATUS || instanceID != INSTANCEID_ERRORSTATUS)
            {
                return string.Empty;
            }

            if (attributeID < 0 || 0xFF < attributeID)
            {
                return string.Empty;
            }

            string sclassID = classID.ToString("X");
            string sinstanceID = instanceID.ToString("X");
            string sattributeID = attributeID.ToString("X");

            if (string.IsNullOrEmpty(sclassID) || string.IsNullOrEmpty(sinstanceID) || string.IsNullOrEmpty(sattributeID))
            {
                return string.Empty;
            }

            // Example: attribute 5 gives "SR,391,1,5" plus CR LF.
            return SR_COMMAND + COMMAND_DELIMITER + sclassID + COMMAND_DELIMITER + sinstanceID + COMMAND_DELIMITER + sattributeID + CRLF;
        }

        /// <summary>
        /// MA用コマンド作成
        /// </summary>
        /// <returns>文字列 コマンド</returns>
        public string GetMACommand()
        {
            // MA, MF, RF, NS and NF below take no fields, like VG, and are just the code followed
            // by CR LF.
            return MA_COMMAND + CRLF;
        }

        /// <summary>
        /// MF用コマンド作成
        /// </summary>
        /// <returns>文字列 コマンド</returns>
        public string GetMFCommand()
        {
            return MF_COMMAND + CRLF;
        }

        /// <summary>
        /// RF用コマンド作成
        /// </summary>
        /// <returns>文字列 コマンド</returns>
        public string GetRFCommand()
        {
            return RF_COMMAND + CRLF;
        }

        /// <summary>
        /// NS用コマンド作成
        /// </summary>
        /// <returns>文字列 コマンド</returns>
        public string GetNSCommand()
        {
            return NS_COMMAND + CRLF;
        }

        /// <summary>
        /// NF用コマンド作成
        /// </summary>
        /// <returns>文字列 コマンド</returns>
        public string GetNFCommand()
        {
            return NF_COMMAND + CRLF;
        }
    }
}
