/*
 * Turns the configuration held by an IO-Link master object into a CSV map of PLC process-data
 * addresses, in English or Japanese. ExportProcessDataToCsv checks that the master has a product
 * name and works out the fieldbus from that name and one master parameter. It then gathers one
 * PortSettings per port, writes summary and port rows, and calls the writer for that fieldbus.
 * Each writer emits fixed header rows, plus rows from CreateBitPdData (bits) and CreateWordPdData
 * (16-bit words) for every port with configured words; these place data by the port's endian
 * setting, and ByteSwap handles the byte-swap case. GetComment supplies header text using the
 * _language field the export sets first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IOL;
using FileIO;
using IODD;

namespace PLC_Linkage
{
    /// <summary>
    /// One instance owns a master object and a fixed comment table. Apart from the constructor,
    /// ExportProcessDataToCsv is the only public method, and every other method here is a private
    /// helper reached from it. The export stores the chosen language in a field that the helpers
    /// read while writing, so one instance produces one CSV at a time and each export decides its
    /// own language before any row is written.
    /// </summary>
    public class PLC_Linkage
    {
        /// <summary>
        /// IOLink Masterクラス
        /// </summary>
        public IOL_Master iolMaster { get; set; }

        /// <summary>
        /// Maps keys of the form network name, underscore, number, underscore, language name to the
        /// text placed in a row's Comment column. The writer methods choose the numbers: small
        /// numbers for bit-view fields, 501 and up for word-view headers, and 999 for reserved
        /// slots. The same number means different fields on different networks, so a number is only
        /// meaningful together with its network prefix. The table is filled once in the constructor
        /// and afterwards only read through GetComment.
        /// </summary>
        private readonly Dictionary<string, string> _comments;
        /// <summary>
        /// Supplies the last part of every lookup key through its ToString value, so its names must
        /// match the English and Japanese suffixes used in the table. Each export overwrites it
        /// from its language argument before any helper runs, and GetComment reads whatever value
        /// was set last.
        /// </summary>
        private EnumLanguage _language;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PLC_Linkage()
        {
            // The export refuses to run while iolMaster.ProductName is empty. This fresh master
            // therefore has to be filled with the connected device's data, or replaced through the
            // public setter, before an export can produce a map.
            iolMaster = new IOL_Master();

            // English stays in effect until the first export sets the field from its language
            // argument; rows are never written with this default unless the export chose English
            // itself.
            _language = EnumLanguage.English;
            // Every key is network + "_" + number + "_" + language, the same way GetComment builds
            // it. The collection initializer adds entries one by one through Add, so two identical
            // keys would throw ArgumentException as soon as the class is constructed. There are no
            // entries for CC-Link IE TSN; that network is written with the CC-Link IE Field keys.
            // Of the two CC-Link sets, only CC-Link IE Field has number 82. For example, Japanese
            // with EtherNet/IP and number 22 finds EtherNet/IP_22_Japanese.
            _comments = new Dictionary<string, string>
            {
                { "EtherNet/IP_0_English", "Header_DigitalInput_Port0" },
                { "EtherNet/IP_1_English", "Header_DigitalInput_Port1" },
                { "EtherNet/IP_2_English", "Header_DigitalInput_Port2" },
                { "EtherNet/IP_3_English", "Header_DigitalInput_Port3" },
                { "EtherNet/IP_4_English", "Header_DigitalInput_Port4" },
                { "EtherNet/IP_5_English", "Header_DigitalInput_Port5" },
                { "EtherNet/IP_6_English", "Header_DigitalInput_Port6" },
                { "EtherNet/IP_7_English", "Header_DigitalInput_Port7" },
                { "EtherNet/IP_8_English", "Header_DigitalInput_Port8" },
                { "EtherNet/IP_9_English", "Header_DigitalInput_Port9" },
                { "EtherNet/IP_10_English", "Header_DigitalInput_PortA" },
                { "EtherNet/IP_11_English", "Header_DigitalInput_PortB" },
                { "EtherNet/IP_12_English", "Header_DigitalInput_PortC" },
                { "EtherNet/IP_13_English", "Header_DigitalInput_PortD" },
                { "EtherNet/IP_14_English", "Header_DigitalInput_PortE" },
                { "EtherNet/IP_15_English", "Header_DigitalInput_PortF" },
                { "EtherNet/IP_21_English", "Header_Latest Event Occurrence Channel" },
                { "EtherNet/IP_22_English", "Header_Output Overcurrent Flag" },
                { "EtherNet/IP_23_English", "Header_Input/Output Power Supply Flag" },
                { "EtherNet/IP_24_English", "Header_Event Present Flag" },
                { "EtherNet/IP_31_English", "Header_Latest Error Occurrence Channel" },
                { "EtherNet/IP_32_English", "Header_Synchronization Established Flag" },
                { "EtherNet/IP_33_English", "Header_IO-Link Ready Flag" },
                { "EtherNet/IP_34_English", "Header_Error Present Flag" },
                { "EtherNet/IP_50_English", "Header_DigitalOutput_Port0" },
                { "EtherNet/IP_51_English", "Header_DigitalOutput_Port1" },
                { "EtherNet/IP_52_English", "Header_DigitalOutput_Port2" },
                { "EtherNet/IP_53_English", "Header_DigitalOutput_Port3" },
                { "EtherNet/IP_54_English", "Header_DigitalOutput_Port4" },
                { "EtherNet/IP_55_English", "Header_DigitalOutput_Port5" },
                { "EtherNet/IP_56_English", "Header_DigitalOutput_Port6" },
                { "EtherNet/IP_57_English", "Header_DigitalOutput_Port7" },
                { "EtherNet/IP_58_English", "Header_DigitalOutput_Port8" },
                { "EtherNet/IP_59_English", "Header_DigitalOutput_Port9" },
                { "EtherNet/IP_60_English", "Header_DigitalOutput_PortA" },
                { "EtherNet/IP_61_English", "Header_DigitalOutput_PortB" },
                { "EtherNet/IP_62_English", "Header_DigitalOutput_PortC" },
                { "EtherNet/IP_63_English", "Header_DigitalOutput_PortD" },
                { "EtherNet/IP_64_English", "Header_DigitalOutput_PortE" },
                { "EtherNet/IP_65_English", "Header_DigitalOutput_PortF" },
                { "EtherNet/IP_71_English", "Header_Extended Access" },
                { "EtherNet/IP_72_English", "Header_Encoder Counter Reset" },
                { "EtherNet/IP_73_English", "Header_Clear Latest Event" },
                { "EtherNet/IP_81_English", "Header_Clear Latest Error" },
                { "EtherNet/IP_501_English", "Header_DigitalInput" },
                { "EtherNet/IP_502_English", "Header_Flag_EventInformation" },
                { "EtherNet/IP_551_English", "Header_DigitalOutput" },
                { "EtherNet/IP_552_English", "Header_EventControl" },
                { "EtherNet/IP_999_English", "Reserve" },
                { "EtherNet/IP_0_Japanese", "ヘッダ_デジタル入力_Port0" },
                { "EtherNet/IP_1_Japanese", "ヘッダ_デジタル入力_Port1" },
                { "EtherNet/IP_2_Japanese", "ヘッダ_デジタル入力_Port2" },
                { "EtherNet/IP_3_Japanese", "ヘッダ_デジタル入力_Port3" },
                { "EtherNet/IP_4_Japanese", "ヘッダ_デジタル入力_Port4" },
                { "EtherNet/IP_5_Japanese", "ヘッダ_デジタル入力_Port5" },
                { "EtherNet/IP_6_Japanese", "ヘッダ_デジタル入力_Port6" },
                { "EtherNet/IP_7_Japanese", "ヘッダ_デジタル入力_Port7" },
                { "EtherNet/IP_8_Japanese", "ヘッダ_デジタル入力_Port8" },
                { "EtherNet/IP_9_Japanese", "ヘッダ_デジタル入力_Port9" },
                { "EtherNet/IP_10_Japanese", "ヘッダ_デジタル入力_PortA" },
                { "EtherNet/IP_11_Japanese", "ヘッダ_デジタル入力_PortB" },
                { "EtherNet/IP_12_Japanese", "ヘッダ_デジタル入力_PortC" },
                { "EtherNet/IP_13_Japanese", "ヘッダ_デジタル入力_PortD" },
                { "EtherNet/IP_14_Japanese", "ヘッダ_デジタル入力_PortE" },
                { "EtherNet/IP_15_Japanese", "ヘッダ_デジタル入力_PortF" },
                { "EtherNet/IP_21_Japanese", "ヘッダ_最新イベント発生チャネル" },
                { "EtherNet/IP_22_Japanese", "ヘッダ_出力過電流フラグ" },
                { "EtherNet/IP_23_Japanese", "ヘッダ_入出力電源供給フラグ" },
                { "EtherNet/IP_24_Japanese", "ヘッダ_イベントありフラグ" },
                { "EtherNet/IP_31_Japanese", "ヘッダ_最新エラー発生チャネル" },
                { "EtherNet/IP_32_Japanese", "ヘッダ_同期確立フラグ" },
                { "EtherNet/IP_33_Japanese", "ヘッダ_IO-Linkレディフラグ" },
                { "EtherNet/IP_34_Japanese", "ヘッダ_エラーありフラグ" },
                { "EtherNet/IP_50_Japanese", "ヘッダ_デジタル出力_Port0" },
                { "EtherNet/IP_51_Japanese", "ヘッダ_デジタル出力_Port1" },
                { "EtherNet/IP_52_Japanese", "ヘッダ_デジタル出力_Port2" },
                { "EtherNet/IP_53_Japanese", "ヘッダ_デジタル出力_Port3" },
                { "EtherNet/IP_54_Japanese", "ヘッダ_デジタル出力_Port4" },
                { "EtherNet/IP_55_Japanese", "ヘッダ_デジタル出力_Port5" },
                { "EtherNet/IP_56_Japanese", "ヘッダ_デジタル出力_Port6" },
                { "EtherNet/IP_57_Japanese", "ヘッダ_デジタル出力_Port7" },
                { "EtherNet/IP_58_Japanese", "ヘッダ_デジタル出力_Port8" },
                { "EtherNet/IP_59_Japanese", "ヘッダ_デジタル出力_Port9" },
                { "EtherNet/IP_60_Japanese", "ヘッダ_デジタル出力_PortA" },
                { "EtherNet/IP_61_Japanese", "ヘッダ_デジタル出力_PortB" },
                { "EtherNet/IP_62_Japanese", "ヘッダ_デジタル出力_PortC" },
                { "EtherNet/IP_63_Japanese", "ヘッダ_デジタル出力_PortD" },
                { "EtherNet/IP_64_Japanese", "ヘッダ_デジタル出力_PortE" },
                { "EtherNet/IP_65_Japanese", "ヘッダ_デジタル出力_PortF" },
                { "EtherNet/IP_71_Japanese", "ヘッダ_拡張アクセス" },
                { "EtherNet/IP_72_Japanese", "ヘッダ_エンコーダカウンタリセット" },
                { "EtherNet/IP_73_Japanese", "ヘッダ_最新イベントクリア" },
                { "EtherNet/IP_81_Japanese", "ヘッダ_最新エラークリア" },
                { "EtherNet/IP_501_Japanese", "ヘッダ_デジタル入力" },
                { "EtherNet/IP_502_Japanese", "ヘッダ_イベント情報フラグ" },
                { "EtherNet/IP_551_Japanese", "ヘッダ_デジタル出力" },
                { "EtherNet/IP_552_Japanese", "ヘッダ_イベント操作" },
                { "EtherNet/IP_999_Japanese", "予約" },
                { "Ethernet&Modbus/TCP_0_English", "Header_StatusFlag - Latest Event Occurrence Port" },
                { "Ethernet&Modbus/TCP_1_English", "Header_StatusFlag - Output Overcurrent Flag" },
                { "Ethernet&Modbus/TCP_2_English", "Header_StatusFlag - Input/Output Power Supply Flag" },
                { "Ethernet&Modbus/TCP_3_English", "Header_StatusFlag - Event Present Flag" },
                { "Ethernet&Modbus/TCP_4_English", "Header_StatusFlag - Latest Error Occurrence Port" },
                { "Ethernet&Modbus/TCP_5_English", "Header_StatusFlag - IO-Link Ready Flag" },
                { "Ethernet&Modbus/TCP_6_English", "Header_StatusFlag - Error Present Flag" },
                { "Ethernet&Modbus/TCP_10_English", "Header_StatusFlag - Relevant Port0" },
                { "Ethernet&Modbus/TCP_11_English", "Header_StatusFlag - Relevant Port1" },
                { "Ethernet&Modbus/TCP_12_English", "Header_StatusFlag - Relevant Port2" },
                { "Ethernet&Modbus/TCP_13_English", "Header_StatusFlag - Relevant Port3" },
                { "Ethernet&Modbus/TCP_14_English", "Header_StatusFlag - Relevant Port4" },
                { "Ethernet&Modbus/TCP_15_English", "Header_StatusFlag - Relevant Port5" },
                { "Ethernet&Modbus/TCP_16_English", "Header_StatusFlag - Relevant Port6" },
                { "Ethernet&Modbus/TCP_17_English", "Header_StatusFlag - Relevant Port7" },
                { "Ethernet&Modbus/TCP_18_English", "Header_StatusFlag - Relevant Port8" },
                { "Ethernet&Modbus/TCP_19_English", "Header_StatusFlag - Relevant Port9" },
                { "Ethernet&Modbus/TCP_20_English", "Header_StatusFlag - Relevant PortA" },
                { "Ethernet&Modbus/TCP_21_English", "Header_StatusFlag - Relevant PortB" },
                { "Ethernet&Modbus/TCP_22_English", "Header_StatusFlag - Relevant PortC" },
                { "Ethernet&Modbus/TCP_23_English", "Header_StatusFlag - Relevant PortD" },
                { "Ethernet&Modbus/TCP_24_English", "Header_StatusFlag - Relevant PortE" },
                { "Ethernet&Modbus/TCP_25_English", "Header_StatusFlag - Relevant PortF" },
                { "Ethernet&Modbus/TCP_30_English", "Header_Error - Latest ErrorCode" },
                { "Ethernet&Modbus/TCP_31_English", "Header_Error - Index Number of the Latest Error Cause" },
                { "Ethernet&Modbus/TCP_32_English", "Header_Error - SubIndex Number of the Latest Error Cause" },
                { "Ethernet&Modbus/TCP_40_English", "Header_Event - Event 0 Occurred" },
                { "Ethernet&Modbus/TCP_41_English", "Header_Event - Event 1 Occurred" },
                { "Ethernet&Modbus/TCP_42_English", "Header_Event - Event 2 Occurred" },
                { "Ethernet&Modbus/TCP_43_English", "Header_Event - Event 3 Occurred" },
                { "Ethernet&Modbus/TCP_44_English", "Header_Event - Event 4 Occurred" },
                { "Ethernet&Modbus/TCP_45_English", "Header_Event - Event 5 Occurred" },
                { "Ethernet&Modbus/TCP_46_English", "Header_Event - Detailed Information Available" },
                { "Ethernet&Modbus/TCP_51_English", "Header_Event0 - Cause of Event" },
                { "Ethernet&Modbus/TCP_52_English", "Header_Event0 - Source of Event" },
                { "Ethernet&Modbus/TCP_53_English", "Header_Event0 - Meaning of Event" },
                { "Ethernet&Modbus/TCP_54_English", "Header_Event0 - Type of Event" },
                { "Ethernet&Modbus/TCP_55_English", "Header_Event0 - EventCode" },
                { "Ethernet&Modbus/TCP_61_English", "Header_Event1 - Cause of Event" },
                { "Ethernet&Modbus/TCP_62_English", "Header_Event1 - Source of Event" },
                { "Ethernet&Modbus/TCP_63_English", "Header_Event1 - Meaning of Event" },
                { "Ethernet&Modbus/TCP_64_English", "Header_Event1 - Type of Event" },
                { "Ethernet&Modbus/TCP_65_English", "Header_Event1 - EventCode" },
                { "Ethernet&Modbus/TCP_71_English", "Header_Event2 - Cause of Event" },
                { "Ethernet&Modbus/TCP_72_English", "Header_Event2 - Source of Event" },
                { "Ethernet&Modbus/TCP_73_English", "Header_Event2 - Meaning of Event" },
                { "Ethernet&Modbus/TCP_74_English", "Header_Event2 - Type of Event" },
                { "Ethernet&Modbus/TCP_75_English", "Header_Event2 - EventCode" },
                { "Ethernet&Modbus/TCP_81_English", "Header_Event3 - Cause of Event" },
                { "Ethernet&Modbus/TCP_82_English", "Header_Event3 - Source of Event" },
                { "Ethernet&Modbus/TCP_83_English", "Header_Event3 - Meaning of Event" },
                { "Ethernet&Modbus/TCP_84_English", "Header_Event3 - Type of Event" },
                { "Ethernet&Modbus/TCP_85_English", "Header_Event3 - EventCode" },
                { "Ethernet&Modbus/TCP_91_English", "Header_Event4 - Cause of Event" },
                { "Ethernet&Modbus/TCP_92_English", "Header_Event4 - Source of Event" },
                { "Ethernet&Modbus/TCP_93_English", "Header_Event4 - Meaning of Event" },
                { "Ethernet&Modbus/TCP_94_English", "Header_Event4 - Type of Event" },
                { "Ethernet&Modbus/TCP_95_English", "Header_Event4 - EventCode" },
                { "Ethernet&Modbus/TCP_101_English", "Header_Event5 - Cause of Event" },
                { "Ethernet&Modbus/TCP_102_English", "Header_Event5 - Source of Event" },
                { "Ethernet&Modbus/TCP_103_English", "Header_Event5 - Meaning of Event" },
                { "Ethernet&Modbus/TCP_104_English", "Header_Event5 - Type of Event" },
                { "Ethernet&Modbus/TCP_105_English", "Header_Event5 - EventCode" },
                { "Ethernet&Modbus/TCP_111_English", "Header_StatusControl - FindMe" },
                { "Ethernet&Modbus/TCP_112_English", "Header_StatusControl - Clear Latest Event" },
                { "Ethernet&Modbus/TCP_113_English", "Header_StatusControl - Clear Latest Error" },
                { "Ethernet&Modbus/TCP_114_English", "Header_StatusControl - Count" },
                { "Ethernet&Modbus/TCP_501_English", "Header_StatusFlag - Latest Event Occurrence Channel" },
                { "Ethernet&Modbus/TCP_502_English", "Header_StatusFlag - Relevant" },
                { "Ethernet&Modbus/TCP_503_English", "Header_Error - Latest ErrorCode" },
                { "Ethernet&Modbus/TCP_504_English", "Header_Error - Index Number of the Latest Error Cause" },
                { "Ethernet&Modbus/TCP_505_English", "Header_Error - SubIndex Number of the Latest Error Cause" },
                { "Ethernet&Modbus/TCP_506_English", "Header_Event - Event Occurred Flag/Event0 Status" },
                { "Ethernet&Modbus/TCP_507_English", "Header_Event0 - EventCode" },
                { "Ethernet&Modbus/TCP_508_English", "Header_Event1 - Cause of Event" },
                { "Ethernet&Modbus/TCP_509_English", "Header_Event1 - EventCode" },
                { "Ethernet&Modbus/TCP_510_English", "Header_Event2 - Cause of Event" },
                { "Ethernet&Modbus/TCP_511_English", "Header_Event2 - EventCode" },
                { "Ethernet&Modbus/TCP_512_English", "Header_Event3 - Cause of Event" },
                { "Ethernet&Modbus/TCP_513_English", "Header_Event3 - EventCode" },
                { "Ethernet&Modbus/TCP_514_English", "Header_Event4 - Cause of Event" },
                { "Ethernet&Modbus/TCP_515_English", "Header_Event4 - EventCode" },
                { "Ethernet&Modbus/TCP_516_English", "Header_Event5 - Cause of Event" },
                { "Ethernet&Modbus/TCP_517_English", "Header_Event5 - EventCode" },
                { "Ethernet&Modbus/TCP_518_English", "Header_StatusControl/Reset" },
                { "Ethernet&Modbus/TCP_999_English", "Reserve" },
                { "Ethernet&Modbus/TCP_0_Japanese", "ヘッダ_ステータスフラグ - 最新イベント発生CH" },
                { "Ethernet&Modbus/TCP_1_Japanese", "ヘッダ_ステータスフラグ - 出力過電流フラグ" },
                { "Ethernet&Modbus/TCP_2_Japanese", "ヘッダ_ステータスフラグ - 入出力電源供給フラグ" },
                { "Ethernet&Modbus/TCP_3_Japanese", "ヘッダ_ステータスフラグ - イベントありフラグ" },
                { "Ethernet&Modbus/TCP_4_Japanese", "ヘッダ_ステータスフラグ - 最新エラー発生CH" },
                { "Ethernet&Modbus/TCP_5_Japanese", "ヘッダ_ステータスフラグ - IO-Linkレディフラグ" },
                { "Ethernet&Modbus/TCP_6_Japanese", "ヘッダ_ステータスフラグ - エラーありフラグ" },
                { "Ethernet&Modbus/TCP_10_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port0" },
                { "Ethernet&Modbus/TCP_11_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port1" },
                { "Ethernet&Modbus/TCP_12_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port2" },
                { "Ethernet&Modbus/TCP_13_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port3" },
                { "Ethernet&Modbus/TCP_14_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port4" },
                { "Ethernet&Modbus/TCP_15_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port5" },
                { "Ethernet&Modbus/TCP_16_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port6" },
                { "Ethernet&Modbus/TCP_17_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port7" },
                { "Ethernet&Modbus/TCP_18_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port8" },
                { "Ethernet&Modbus/TCP_19_Japanese", "ヘッダ_ステータスフラグ - 該当CH Port9" },
                { "Ethernet&Modbus/TCP_20_Japanese", "ヘッダ_ステータスフラグ - 該当CH PortA" },
                { "Ethernet&Modbus/TCP_21_Japanese", "ヘッダ_ステータスフラグ - 該当CH PortB" },
                { "Ethernet&Modbus/TCP_22_Japanese", "ヘッダ_ステータスフラグ - 該当CH PortC" },
                { "Ethernet&Modbus/TCP_23_Japanese", "ヘッダ_ステータスフラグ - 該当CH PortD" },
                { "Ethernet&Modbus/TCP_24_Japanese", "ヘッダ_ステータスフラグ - 該当CH PortE" },
                { "Ethernet&Modbus/TCP_25_Japanese", "ヘッダ_ステータスフラグ - 該当CH PortF" },
                { "Ethernet&Modbus/TCP_30_Japanese", "ヘッダ_エラー - 最新のエラーコード" },
                { "Ethernet&Modbus/TCP_31_Japanese", "ヘッダ_エラー - 最新のエラー要因となったインデックス番号" },
                { "Ethernet&Modbus/TCP_32_Japanese", "ヘッダ_エラー - 最新のエラー要因となったサブインデックス番号" },
                { "Ethernet&Modbus/TCP_40_Japanese", "ヘッダ_イベント - イベント0発生" },
                { "Ethernet&Modbus/TCP_41_Japanese", "ヘッダ_イベント - イベント1発生" },
                { "Ethernet&Modbus/TCP_42_Japanese", "ヘッダ_イベント - イベント2発生" },
                { "Ethernet&Modbus/TCP_43_Japanese", "ヘッダ_イベント - イベント3発生" },
                { "Ethernet&Modbus/TCP_44_Japanese", "ヘッダ_イベント - イベント4発生" },
                { "Ethernet&Modbus/TCP_45_Japanese", "ヘッダ_イベント - イベント5発生" },
                { "Ethernet&Modbus/TCP_46_Japanese", "ヘッダ_イベント - 詳細情報あり" },
                { "Ethernet&Modbus/TCP_51_Japanese", "ヘッダ_イベント0 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_52_Japanese", "ヘッダ_イベント0 - イベント発生源" },
                { "Ethernet&Modbus/TCP_53_Japanese", "ヘッダ_イベント0 - イベントの意味" },
                { "Ethernet&Modbus/TCP_54_Japanese", "ヘッダ_イベント0 - イベントの種類" },
                { "Ethernet&Modbus/TCP_55_Japanese", "ヘッダ_イベント0 - イベントコード" },
                { "Ethernet&Modbus/TCP_61_Japanese", "ヘッダ_イベント1 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_62_Japanese", "ヘッダ_イベント1 - イベント発生源" },
                { "Ethernet&Modbus/TCP_63_Japanese", "ヘッダ_イベント1 - イベントの意味" },
                { "Ethernet&Modbus/TCP_64_Japanese", "ヘッダ_イベント1 - イベントの種類" },
                { "Ethernet&Modbus/TCP_65_Japanese", "ヘッダ_イベント1 - イベントコード" },
                { "Ethernet&Modbus/TCP_71_Japanese", "ヘッダ_イベント2 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_72_Japanese", "ヘッダ_イベント2 - イベント発生源" },
                { "Ethernet&Modbus/TCP_73_Japanese", "ヘッダ_イベント2 - イベントの意味" },
                { "Ethernet&Modbus/TCP_74_Japanese", "ヘッダ_イベント2 - イベントの種類" },
                { "Ethernet&Modbus/TCP_75_Japanese", "ヘッダ_イベント2 - イベントコード" },
                { "Ethernet&Modbus/TCP_81_Japanese", "ヘッダ_イベント3 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_82_Japanese", "ヘッダ_イベント3 - イベント発生源" },
                { "Ethernet&Modbus/TCP_83_Japanese", "ヘッダ_イベント3 - イベントの意味" },
                { "Ethernet&Modbus/TCP_84_Japanese", "ヘッダ_イベント3 - イベントの種類" },
                { "Ethernet&Modbus/TCP_85_Japanese", "ヘッダ_イベント3 - イベントコード" },
                { "Ethernet&Modbus/TCP_91_Japanese", "ヘッダ_イベント4 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_92_Japanese", "ヘッダ_イベント4 - イベント発生源" },
                { "Ethernet&Modbus/TCP_93_Japanese", "ヘッダ_イベント4 - イベントの意味" },
                { "Ethernet&Modbus/TCP_94_Japanese", "ヘッダ_イベント4 - イベントの種類" },
                { "Ethernet&Modbus/TCP_95_Japanese", "ヘッダ_イベント4 - イベントコード" },
                { "Ethernet&Modbus/TCP_101_Japanese", "ヘッダ_イベント5 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_102_Japanese", "ヘッダ_イベント5 - イベント発生源" },
                { "Ethernet&Modbus/TCP_103_Japanese", "ヘッダ_イベント5 - イベントの意味" },
                { "Ethernet&Modbus/TCP_104_Japanese", "ヘッダ_イベント5 - イベントの種類" },
                { "Ethernet&Modbus/TCP_105_Japanese", "ヘッダ_イベント5 - イベントコード" },
                { "Ethernet&Modbus/TCP_111_Japanese", "ヘッダ_ステータス操作 - FindMe" },
                { "Ethernet&Modbus/TCP_112_Japanese", "ヘッダ_ステータス操作 - 最新イベントクリア" },
                { "Ethernet&Modbus/TCP_113_Japanese", "ヘッダ_ステータス操作 - 最新エラークリア" },
                { "Ethernet&Modbus/TCP_114_Japanese", "ヘッダ_ステータス操作 - カウント" },
                { "Ethernet&Modbus/TCP_501_Japanese", "ヘッダ_ステータスフラグ - 最新イベント発生CH" },
                { "Ethernet&Modbus/TCP_502_Japanese", "ヘッダ_ステータスフラグ - 該当CH" },
                { "Ethernet&Modbus/TCP_503_Japanese", "ヘッダ_エラー - 最新のエラーコード" },
                { "Ethernet&Modbus/TCP_504_Japanese", "ヘッダ_エラー - 最新のエラー要因となったインデックス番号" },
                { "Ethernet&Modbus/TCP_505_Japanese", "ヘッダ_エラー - 最新のエラー要因となったサブインデックス番号" },
                { "Ethernet&Modbus/TCP_506_Japanese", "ヘッダ_イベント - イベント発生" },
                { "Ethernet&Modbus/TCP_507_Japanese", "ヘッダ_イベント0 - イベントコード" },
                { "Ethernet&Modbus/TCP_508_Japanese", "ヘッダ_イベント1 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_509_Japanese", "ヘッダ_イベント1 - イベントコード" },
                { "Ethernet&Modbus/TCP_510_Japanese", "ヘッダ_イベント2 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_511_Japanese", "ヘッダ_イベント2 - イベントコード" },
                { "Ethernet&Modbus/TCP_512_Japanese", "ヘッダ_イベント3 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_513_Japanese", "ヘッダ_イベント3 - イベントコード" },
                { "Ethernet&Modbus/TCP_514_Japanese", "ヘッダ_イベント4 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_515_Japanese", "ヘッダ_イベント4 - イベントコード" },
                { "Ethernet&Modbus/TCP_516_Japanese", "ヘッダ_イベント5 - イベント発生原因" },
                { "Ethernet&Modbus/TCP_517_Japanese", "ヘッダ_イベント5 - イベントコード" },
                { "Ethernet&Modbus/TCP_518_Japanese", "ヘッダ_ステータス操作/リセット" },
                { "Ethernet&Modbus/TCP_999_Japanese", "予約" },
                { "CC-Link IE Field Basic_0_English", "Header_DigitalInput_Port0" },
                { "CC-Link IE Field Basic_1_English", "Header_DigitalInput_Port1" },
                { "CC-Link IE Field Basic_2_English", "Header_DigitalInput_Port2" },
                { "CC-Link IE Field Basic_3_English", "Header_DigitalInput_Port3" },
                { "CC-Link IE Field Basic_4_English", "Header_DigitalInput_Port4" },
                { "CC-Link IE Field Basic_5_English", "Header_DigitalInput_Port5" },
                { "CC-Link IE Field Basic_6_English", "Header_DigitalInput_Port6" },
                { "CC-Link IE Field Basic_7_English", "Header_DigitalInput_Port7" },
                { "CC-Link IE Field Basic_8_English", "Header_DigitalInput_Port8" },
                { "CC-Link IE Field Basic_9_English", "Header_DigitalInput_Port9" },
                { "CC-Link IE Field Basic_10_English", "Header_DigitalInput_PortA" },
                { "CC-Link IE Field Basic_11_English", "Header_DigitalInput_PortB" },
                { "CC-Link IE Field Basic_12_English", "Header_DigitalInput_PortC" },
                { "CC-Link IE Field Basic_13_English", "Header_DigitalInput_PortD" },
                { "CC-Link IE Field Basic_14_English", "Header_DigitalInput_PortE" },
                { "CC-Link IE Field Basic_15_English", "Header_DigitalInput_PortF" },
                { "CC-Link IE Field Basic_21_English", "Header_Latest Event Channel" },
                { "CC-Link IE Field Basic_22_English", "Header_Output Overcurrent" },
                { "CC-Link IE Field Basic_23_English", "Header_Input/Output Power Supply" },
                { "CC-Link IE Field Basic_24_English", "Header_Event Present" },
                { "CC-Link IE Field Basic_31_English", "Header_Latest Error Channel" },
                { "CC-Link IE Field Basic_32_English", "Header_Synchronization Established" },
                { "CC-Link IE Field Basic_33_English", "Header_IO-Link Ready" },
                { "CC-Link IE Field Basic_34_English", "Header_Error Present" },
                { "CC-Link IE Field Basic_50_English", "Header_DigitalOutput_Port0" },
                { "CC-Link IE Field Basic_51_English", "Header_DigitalOutput_Port1" },
                { "CC-Link IE Field Basic_52_English", "Header_DigitalOutput_Port2" },
                { "CC-Link IE Field Basic_53_English", "Header_DigitalOutput_Port3" },
                { "CC-Link IE Field Basic_54_English", "Header_DigitalOutput_Port4" },
                { "CC-Link IE Field Basic_55_English", "Header_DigitalOutput_Port5" },
                { "CC-Link IE Field Basic_56_English", "Header_DigitalOutput_Port6" },
                { "CC-Link IE Field Basic_57_English", "Header_DigitalOutput_Port7" },
                { "CC-Link IE Field Basic_58_English", "Header_DigitalOutput_Port8" },
                { "CC-Link IE Field Basic_59_English", "Header_DigitalOutput_Port9" },
                { "CC-Link IE Field Basic_60_English", "Header_DigitalOutput_PortA" },
                { "CC-Link IE Field Basic_61_English", "Header_DigitalOutput_PortB" },
                { "CC-Link IE Field Basic_62_English", "Header_DigitalOutput_PortC" },
                { "CC-Link IE Field Basic_63_English", "Header_DigitalOutput_PortD" },
                { "CC-Link IE Field Basic_64_English", "Header_DigitalOutput_PortE" },
                { "CC-Link IE Field Basic_65_English", "Header_DigitalOutput_PortF" },
                { "CC-Link IE Field Basic_71_English", "Header_Extended Access" },
                { "CC-Link IE Field Basic_72_English", "Header_Encoder Counter Reset" },
                { "CC-Link IE Field Basic_73_English", "Header_Clear Latest Event" },
                { "CC-Link IE Field Basic_81_English", "Header_Clear Latest Error" },
                { "CC-Link IE Field Basic_501_English", "Header_DigitalInput" },
                { "CC-Link IE Field Basic_502_English", "Header_Flag_EventInformation" },
                { "CC-Link IE Field Basic_551_English", "Header_DigitalOutput" },
                { "CC-Link IE Field Basic_552_English", "Header_EventControl" },
                { "CC-Link IE Field Basic_999_English", "Reserve" },
                { "CC-Link IE Field Basic_0_Japanese", "ヘッダ_デジタル入力_Port0" },
                { "CC-Link IE Field Basic_1_Japanese", "ヘッダ_デジタル入力_Port1" },
                { "CC-Link IE Field Basic_2_Japanese", "ヘッダ_デジタル入力_Port2" },
                { "CC-Link IE Field Basic_3_Japanese", "ヘッダ_デジタル入力_Port3" },
                { "CC-Link IE Field Basic_4_Japanese", "ヘッダ_デジタル入力_Port4" },
                { "CC-Link IE Field Basic_5_Japanese", "ヘッダ_デジタル入力_Port5" },
                { "CC-Link IE Field Basic_6_Japanese", "ヘッダ_デジタル入力_Port6" },
                { "CC-Link IE Field Basic_7_Japanese", "ヘッダ_デジタル入力_Port7" },
                { "CC-Link IE Field Basic_8_Japanese", "ヘッダ_デジタル入力_Port8" },
                { "CC-Link IE Field Basic_9_Japanese", "ヘッダ_デジタル入力_Port9" },
                { "CC-Link IE Field Basic_10_Japanese", "ヘッダ_デジタル入力_PortA" },
                { "CC-Link IE Field Basic_11_Japanese", "ヘッダ_デジタル入力_PortB" },
                { "CC-Link IE Field Basic_12_Japanese", "ヘッダ_デジタル入力_PortC" },
                { "CC-Link IE Field Basic_13_Japanese", "ヘッダ_デジタル入力_PortD" },
                { "CC-Link IE Field Basic_14_Japanese", "ヘッダ_デジタル入力_PortE" },
                { "CC-Link IE Field Basic_15_Japanese", "ヘッダ_デジタル入力_PortF" },
                { "CC-Link IE Field Basic_21_Japanese", "ヘッダ_最新イベントチャネル" },
                { "CC-Link IE Field Basic_22_Japanese", "ヘッダ_出力過電流" },
                { "CC-Link IE Field Basic_23_Japanese", "ヘッダ_入出力電源供給" },
                { "CC-Link IE Field Basic_24_Japanese", "ヘッダ_イベントあり" },
                { "CC-Link IE Field Basic_31_Japanese", "ヘッダ_最新エラーチャネル" },
                { "CC-Link IE Field Basic_32_Japanese", "ヘッダ_同期確立" },
                { "CC-Link IE Field Basic_33_Japanese", "ヘッダ_IO-Linkレディ" },
                { "CC-Link IE Field Basic_34_Japanese", "ヘッダ_エラーあり" },
                { "CC-Link IE Field Basic_50_Japanese", "ヘッダ_デジタル出力_Port0" },
                { "CC-Link IE Field Basic_51_Japanese", "ヘッダ_デジタル出力_Port1" },
                { "CC-Link IE Field Basic_52_Japanese", "ヘッダ_デジタル出力_Port2" },
                { "CC-Link IE Field Basic_53_Japanese", "ヘッダ_デジタル出力_Port3" },
                { "CC-Link IE Field Basic_54_Japanese", "ヘッダ_デジタル出力_Port4" },
                { "CC-Link IE Field Basic_55_Japanese", "ヘッダ_デジタル出力_Port5" },
                { "CC-Link IE Field Basic_56_Japanese", "ヘッダ_デジタル出力_Port6" },
                { "CC-Link IE Field Basic_57_Japanese", "ヘッダ_デジタル出力_Port7" },
                { "CC-Link IE Field Basic_58_Japanese", "ヘッダ_デジタル出力_Port8" },
                { "CC-Link IE Field Basic_59_Japanese", "ヘッダ_デジタル出力_Port9" },
                { "CC-Link IE Field Basic_60_Japanese", "ヘッダ_デジタル出力_PortA" },
                { "CC-Link IE Field Basic_61_Japanese", "ヘッダ_デジタル出力_PortB" },
                { "CC-Link IE Field Basic_62_Japanese", "ヘッダ_デジタル出力_PortC" },
                { "CC-Link IE Field Basic_63_Japanese", "ヘッダ_デジタル出力_PortD" },
                { "CC-Link IE Field Basic_64_Japanese", "ヘッダ_デジタル出力_PortE" },
                { "CC-Link IE Field Basic_65_Japanese", "ヘッダ_デジタル出力_PortF" },
                { "CC-Link IE Field Basic_71_Japanese", "ヘッダ_拡張アクセス" },
                { "CC-Link IE Field Basic_72_Japanese", "ヘッダ_エンコーダカウンタリセット" },
                { "CC-Link IE Field Basic_73_Japanese", "ヘッダ_最新イベントクリア" },
                { "CC-Link IE Field Basic_81_Japanese", "ヘッダ_最新エラークリア" },
                { "CC-Link IE Field Basic_501_Japanese", "ヘッダ_デジタル入力" },
                { "CC-Link IE Field Basic_502_Japanese", "ヘッダ_イベント情報フラグ" },
                { "CC-Link IE Field Basic_551_Japanese", "ヘッダ_デジタル出力" },
                { "CC-Link IE Field Basic_552_Japanese", "ヘッダ_イベント操作" },
                { "CC-Link IE Field Basic_999_Japanese", "予約" },
                { "CC-Link IE Field_0_English", "Header_DigitalInput_Port0" },
                { "CC-Link IE Field_1_English", "Header_DigitalInput_Port1" },
                { "CC-Link IE Field_2_English", "Header_DigitalInput_Port2" },
                { "CC-Link IE Field_3_English", "Header_DigitalInput_Port3" },
                { "CC-Link IE Field_4_English", "Header_DigitalInput_Port4" },
                { "CC-Link IE Field_5_English", "Header_DigitalInput_Port5" },
                { "CC-Link IE Field_6_English", "Header_DigitalInput_Port6" },
                { "CC-Link IE Field_7_English", "Header_DigitalInput_Port7" },
                { "CC-Link IE Field_8_English", "Header_DigitalInput_Port8" },
                { "CC-Link IE Field_9_English", "Header_DigitalInput_Port9" },
                { "CC-Link IE Field_10_English", "Header_DigitalInput_PortA" },
                { "CC-Link IE Field_11_English", "Header_DigitalInput_PortB" },
                { "CC-Link IE Field_12_English", "Header_DigitalInput_PortC" },
                { "CC-Link IE Field_13_English", "Header_DigitalInput_PortD" },
                { "CC-Link IE Field_14_English", "Header_DigitalInput_PortE" },
                { "CC-Link IE Field_15_English", "Header_DigitalInput_PortF" },
                { "CC-Link IE Field_21_English", "Header_Latest Event Channel" },
                { "CC-Link IE Field_22_English", "Header_Output Overcurrent" },
                { "CC-Link IE Field_23_English", "Header_Input/Output Power Supply" },
                { "CC-Link IE Field_24_English", "Header_Event Present" },
                { "CC-Link IE Field_31_English", "Header_Latest Error Channel" },
                { "CC-Link IE Field_32_English", "Header_Synchronization Established" },
                { "CC-Link IE Field_33_English", "Header_IO-Link Ready" },
                { "CC-Link IE Field_34_English", "Header_Error Present" },
                { "CC-Link IE Field_50_English", "Header_DigitalOutput_Port0" },
                { "CC-Link IE Field_51_English", "Header_DigitalOutput_Port1" },
                { "CC-Link IE Field_52_English", "Header_DigitalOutput_Port2" },
                { "CC-Link IE Field_53_English", "Header_DigitalOutput_Port3" },
                { "CC-Link IE Field_54_English", "Header_DigitalOutput_Port4" },
                { "CC-Link IE Field_55_English", "Header_DigitalOutput_Port5" },
                { "CC-Link IE Field_56_English", "Header_DigitalOutput_Port6" },
                { "CC-Link IE Field_57_English", "Header_DigitalOutput_Port7" },
                { "CC-Link IE Field_58_English", "Header_DigitalOutput_Port8" },
                { "CC-Link IE Field_59_English", "Header_DigitalOutput_Port9" },
                { "CC-Link IE Field_60_English", "Header_DigitalOutput_PortA" },
                { "CC-Link IE Field_61_English", "Header_DigitalOutput_PortB" },
                { "CC-Link IE Field_62_English", "Header_DigitalOutput_PortC" },
                { "CC-Link IE Field_63_English", "Header_DigitalOutput_PortD" },
                { "CC-Link IE Field_64_English", "Header_DigitalOutput_PortE" },
                { "CC-Link IE Field_65_English", "Header_DigitalOutput_PortF" },
                { "CC-Link IE Field_71_English", "Header_Extended Access" },
                { "CC-Link IE Field_72_English", "Header_Encoder Counter Reset" },
                { "CC-Link IE Field_73_English", "Header_Clear Latest Event" },
                { "CC-Link IE Field_81_English", "Header_Clear Latest Error" },
                { "CC-Link IE Field_82_English", "Header_Error Handling Switch" },
                { "CC-Link IE Field_501_English", "Header_DigitalInput" },
                { "CC-Link IE Field_502_English", "Header_Flag_EventInformation" },
                { "CC-Link IE Field_551_English", "Header_DigitalOutput" },
                { "CC-Link IE Field_552_English", "Header_EventControl" },
                { "CC-Link IE Field_999_English", "Reserve" },
                { "CC-Link IE Field_0_Japanese", "ヘッダ_デジタル入力_Port0" },
                { "CC-Link IE Field_1_Japanese", "ヘッダ_デジタル入力_Port1" },
                { "CC-Link IE Field_2_Japanese", "ヘッダ_デジタル入力_Port2" },
                { "CC-Link IE Field_3_Japanese", "ヘッダ_デジタル入力_Port3" },
                { "CC-Link IE Field_4_Japanese", "ヘッダ_デジタル入力_Port4" },
                { "CC-Link IE Field_5_Japanese", "ヘッダ_デジタル入力_Port5" },
                { "CC-Link IE Field_6_Japanese", "ヘッダ_デジタル入力_Port6" },
                { "CC-Link IE Field_7_Japanese", "ヘッダ_デジタル入力_Port7" },
                { "CC-Link IE Field_8_Japanese", "ヘッダ_デジタル入力_Port8" },
                { "CC-Link IE Field_9_Japanese", "ヘッダ_デジタル入力_Port9" },
                { "CC-Link IE Field_10_Japanese", "ヘッダ_デジタル入力_PortA" },
                { "CC-Link IE Field_11_Japanese", "ヘッダ_デジタル入力_PortB" },
                { "CC-Link IE Field_12_Japanese", "ヘッダ_デジタル入力_PortC" },
                { "CC-Link IE Field_13_Japanese", "ヘッダ_デジタル入力_PortD" },
                { "CC-Link IE Field_14_Japanese", "ヘッダ_デジタル入力_PortE" },
                { "CC-Link IE Field_15_Japanese", "ヘッダ_デジタル入力_PortF" },
                { "CC-Link IE Field_21_Japanese", "ヘッダ_最新イベントチャネル" },
                { "CC-Link IE Field_22_Japanese", "ヘッダ_出力過電流" },
                { "CC-Link IE Field_23_Japanese", "ヘッダ_入出力電源供給" },
                { "CC-Link IE Field_24_Japanese", "ヘッダ_イベントあり" },
                { "CC-Link IE Field_31_Japanese", "ヘッダ_最新エラーチャネル" },
                { "CC-Link IE Field_32_Japanese", "ヘッダ_同期確立" },
                { "CC-Link IE Field_33_Japanese", "ヘッダ_IO-Linkレディ" },
                { "CC-Link IE Field_34_Japanese", "ヘッダ_エラーあり" },
                { "CC-Link IE Field_50_Japanese", "ヘッダ_デジタル出力_Port0" },
                { "CC-Link IE Field_51_Japanese", "ヘッダ_デジタル出力_Port1" },
                { "CC-Link IE Field_52_Japanese", "ヘッダ_デジタル出力_Port2" },
                { "CC-Link IE Field_53_Japanese", "ヘッダ_デジタル出力_Port3" },
                { "CC-Link IE Field_54_Japanese", "ヘッダ_デジタル出力_Port4" },
                { "CC-Link IE Field_55_Japanese", "ヘッダ_デジタル出力_Port5" },
                { "CC-Link IE Field_56_Japanese", "ヘッダ_デジタル出力_Port6" },
                { "CC-Link IE Field_57_Japanese", "ヘッダ_デジタル出力_Port7" },
                { "CC-Link IE Field_58_Japanese", "ヘッダ_デジタル出力_Port8" },
                { "CC-Link IE Field_59_Japanese", "ヘッダ_デジタル出力_Port9" },
                { "CC-Link IE Field_60_Japanese", "ヘッダ_デジタル出力_PortA" },
                { "CC-Link IE Field_61_Japanese", "ヘッダ_デジタル出力_PortB" },
                { "CC-Link IE Field_62_Japanese", "ヘッダ_デジタル出力_PortC" },
                { "CC-Link IE Field_63_Japanese", "ヘッダ_デジタル出力_PortD" },
                { "CC-Link IE Field_64_Japanese", "ヘッダ_デジタル出力_PortE" },
                { "CC-Link IE Field_65_Japanese", "ヘッダ_デジタル出力_PortF" },
                { "CC-Link IE Field_71_Japanese", "ヘッダ_拡張アクセス" },
                { "CC-Link IE Field_72_Japanese", "ヘッダ_エンコーダカウンタリセット" },
                { "CC-Link IE Field_73_Japanese", "ヘッダ_最新イベントクリア" },
                { "CC-Link IE Field_81_Japanese", "ヘッダ_最新エラークリア" },
                { "CC-Link IE Field_82_Japanese", "ヘッダ_エラーハンドリング切替" },
                { "CC-Link IE Field_501_Japanese", "ヘッダ_デジタル入力" },
                { "CC-Link IE Field_502_Japanese", "ヘッダ_イベント情報フラグ" },
                { "CC-Link IE Field_551_Japanese", "ヘッダ_デジタル出力" },
                { "CC-Link IE Field_552_Japanese", "ヘッダ_イベント操作" },
                { "CC-Link IE Field_999_Japanese", "予約" },
            };

        }

        /// <summary>
        /// PLCファイル作成ツールのエントリーポイント
        /// </summary>
        /// <param name="filePath">出力先ファイルパス</param>
        /// <param name="projectName">プロジェクト名称</param>
        /// <param name="language">出力言語（0:英語、1:日本語）</param>
        /// <returns>戻り値</returns>
        /// 0   : 正常終了
        /// 1001: 外部通信未接続
        /// 2001: 異常終了(IO-Link Masterのネットワーク通信種類を取得できない)
        /// 2002: 異常終了(デバイスが誤り)
        /// 2003: 異常終了(IO-Link Masterの情報を取得できない)
        /// 3001: 異常終了(ファイル処理異常)
        public int ExportProcessDataToCsv(string filePath, string projectName, int language)
        {
            //IO-Link Masterと未接続の場合は処理を実施しない
            if (iolMaster.ProductName == string.Empty)
            {
                // An empty ProductName is treated as no connection, and the method exits before
                // the output path is opened, so nothing is created or deleted. A null name does
                // not equal string.Empty and passes this check. The path is then opened, the
                // product switch falls into its default branch, and the export ends with 2002
                // after removing the file.
                return 1001;
            }

            //言語設定
            _language = language switch
            {
                0 => EnumLanguage.English,
                1 => EnumLanguage.Japanese,
                _ => EnumLanguage.English,
            };

            using CSVFileWriter csvFileWriter = new CSVFileWriter();
            // The language has already been decided above: 1 gives Japanese and every other value,
            // 0 included, gives English. If the writer cannot open the path, 3001 is returned
            // before anything is read from the master, and no delete is attempted. The using
            // declaration disposes the writer on every return path that follows, including the
            // early error returns.
            if(csvFileWriter.Open(filePath) == false)
            {
                return 3001;
            }

            // Everything after the open runs inside this try. An exception from a parameter
            // lookup, from Convert.ToInt32, or from a write inside a network writer lands in the
            // catch, which removes the partly written file and returns 3001. The explicit error
            // returns inside the try (2001 to 2003) do the same close-and-delete themselves before
            // leaving.
            try
            {
                //データに必要な情報を取得
                string productName = iolMaster.ProductName;
                // Set by the product switch to the fieldbus name. The exact strings are compared
                // after the switch to choose the header sizes and the writer method, and the same
                // literals appear as key prefixes in the comment table. A spelling change must
                // therefore be made consistently in all of those places.
                string networkType = string.Empty;
                // Copied as-is into the IP Address summary row; it plays no part in the layout.
                string ipAddress = iolMaster.CurrentIPAddr;
                // Name of the per-port parameter that holds the configured input word count. It
                // differs between the two product families and is only assigned inside the switch,
                // so the port loop that reads it must stay after the switch.
                string partNo = string.Empty;

                // Running totals, in bytes, of the configured process-data space of all ports;
                // each port adds twice its word count. The fixed header bytes of the chosen
                // network are added only when the totals are written out, not here.
                int pdInSizeSum = 0;
                int pdOutSizeSum = 0;
                // Only four product names are accepted, in two families that read the fieldbus
                // selection from different master parameters. Any other name, including null,
                // takes the default branch and ends the export with 2002.
                switch (productName)
                {
                    case "GD-ILM16C-MLP":
                    case "GD-ILM16E-MLP":
                        // Without the selection parameter the fieldbus cannot be decided, so the
                        // export stops with 2003 instead of guessing a layout.
                        if (iolMaster.MasterParams.ContainsKey("M2_MLP"))
                        {
                            // Converts the project value of the selection parameter and maps it: 2
                            // gives EtherNet/IP, 5 gives Ethernet&Modbus/TCP, 6 gives CC-Link IE
                            // Field Basic. Any other number becomes "None", which the check after
                            // the switch turns into 2001. Convert.ToInt32 returns 0 for a null
                            // value, so a null setting also ends as "None".
                            int param = Convert.ToInt32(iolMaster.MasterParams["M2_MLP"].ProjectValue);
                            networkType = param switch
                            {
                                2 => "EtherNet/IP",
                                5 => "Ethernet&Modbus/TCP",
                                6 => "CC-Link IE Field Basic",
                                _ => "None",
                            };
                        }
                        else
                        {
                            //ファイルが生成済みの場合は削除
                            csvFileWriter.Close();
                            // Close runs before the existence check, so the writer is finished
                            // with the file when it is deleted. Deleting keeps a created but
                            // unfinished file from being left behind after a refused export. The
                            // same close, check and delete steps come before every error return
                            // below.
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }
                            return 2003;
                        }
                        // M40_MLP is read later from each port's parameter set as that port's
                        // configured input word count.
                        partNo = "M40_MLP";
                        break;
                    case "GD-ILM16C-CLI":
                    case "GD-ILM16E-CLI":
                        if (iolMaster.MasterParams.ContainsKey("M2_CLI"))
                        {
                            // For this family, 0 selects CC-Link IE Field and 1 selects CC-Link IE
                            // TSN. Both later go to the same writer and use the same CC-Link IE
                            // Field comment keys. A null value converts to 0 and therefore selects
                            // CC-Link IE Field.
                            int param = Convert.ToInt32(iolMaster.MasterParams["M2_CLI"].ProjectValue);
                            networkType = param switch
                            {
                                0 => "CC-Link IE Field",
                                1 => "CC-Link IE TSN",
                                _ => "None"
                            };
                        }
                        else
                        {
                            //ファイルが生成済みの場合は削除
                            csvFileWriter.Close();
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }
                            return 2003;
                        }
                        // For this family the input word count of each port comes from M40_CLI.
                        partNo = "M40_CLI";
                        break;
                    // An unsupported product name still leaves an opened, possibly created output
                    // file, so it is closed and removed before 2002 is returned.
                    default:
                        //ファイルが生成済みの場合は削除
                        csvFileWriter.Close();
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                        return 2002;
                }

                //ネットワーク種別が取得できなかった場合は処理を中断
                if (networkType == "None")
                {
                    //ファイルが生成済みの場合は削除
                    csvFileWriter.Close();
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    // Reached when a known product reported a selection value with no mapping. The
                    // output file has already been removed, and 2001 is returned so that no map is
                    // produced for an unknown network.
                    return 2001;
                }

                // PortSettingsリストの初期化
                List<PortSettings> portSettingsList = new List<PortSettings>();

                // 各ポートの情報を取得しリストに追加
                for (int port = 0; port < 16; port++)
                {
                    // Ports are indexed 0 to 15, both in PortParams and in Devices. The parameter
                    // set of each port must hold M43, M41 and the family's input word-count key
                    // chosen above. If a lookup or a conversion throws, the whole export ends in
                    // the catch with 3001 and no file remains.
                    var portParams = iolMaster.PortParams[port];

                    // Port is stored one-based (loop index 10 gives Port 11), while Portstring
                    // holds a single hexadecimal digit (index 10 gives "A"). The port table below
                    // matches ports by Port. The row builders use Portstring to label data rows,
                    // such as "PortA_" followed by the item name. Endian comes from M43, the input
                    // word count from the family key, and the output word count from M41.
                    PortSettings param = new()
                    {
                        Port = port + 1,
                        Portstring = port switch
                        {
                            0 => "0",
                            1 => "1",
                            2 => "2",
                            3 => "3",
                            4 => "4",
                            5 => "5",
                            6 => "6",
                            7 => "7",
                            8 => "8",
                            9 => "9",
                            10 => "A",
                            11 => "B",
                            12 => "C",
                            13 => "D",
                            14 => "E",
                            15 => "F",
                            _ => ""
                        },
                        DevType = iolMaster.GetDeviceType(port),
                        IOFunc = iolMaster.GetIOFunction(port),
                        Endian = Convert.ToInt32(portParams["M43"].ProjectValue),
                        Label = iolMaster.Devices[port].Label,
                        PdInSize = iolMaster.Devices[port].ProcessDataInLength,
                        PdOutSize = iolMaster.Devices[port].ProcessDataOutLength,
                        PdInputWordCount = Convert.ToInt32(portParams[partNo].ProjectValue),
                        PdOutputWordCount = Convert.ToInt32(portParams["M41"].ProjectValue)
                    };

                    //DeviceTypeが"ect_iolinkdevice"でPDIn/PDOutのサイズが共に0だった場合に段間にその旨が記載されてしまうので
                    //PDIn/PDOutのサイズのどちらかが1でもあった場合はDeviceTypeが"IO-Link Device"であると判定して記載を変更します。
                    PortSettings portSettings = param;
                    // This only ever changes None to IO_Link_Device, never the other way. The size
                    // rules that follow then act on the corrected type.
                    if (portSettings.DevType == IOL_Master.DeviceType.IO_Link_Device_None)
                    {
                        if (portSettings.PdInSize != 0 || portSettings.PdOutSize != 0)
                        {
                            portSettings.DevType = IOL_Master.DeviceType.IO_Link_Device;
                        }
                    }

                    // Only real IO-Link devices carry item lists. CreateBitPdData and
                    // CreateWordPdData read PdInList and PdOutList only for this type. VendorName
                    // and DeviceName are also filled only here, so other types leave those table
                    // columns at the PortSettings defaults.
                    if (portSettings.DevType == IOL_Master.DeviceType.IO_Link_Device)
                    {
                        //ベンダ名、デバイス名称を取得
                        portSettings.VendorName = iolMaster.GetDeviceVendorName(port);
                        portSettings.DeviceName = iolMaster.GetDeviceName(port);

                        //PDのサイズ、ビットオフセットの取得
                        portSettings.PdInList = iolMaster.Devices[port].pdInList;
                        portSettings.PdOutList = iolMaster.Devices[port].pdOutList;
                    }
                    else if (portSettings.DevType == IOL_Master.DeviceType.IO_Link_Device_None)
                    {
                        // An empty port keeps its configured word counts, so the writers still
                        // advance past its address space. In the non-Modbus layouts its rows all
                        // come out as Reserve, because no item list or fixed layout applies.
                        portSettings.PdInSize = 0;
                        portSettings.PdOutSize = 0;
                    }
                    else if (portSettings.DevType == IOL_Master.DeviceType.ABZ || portSettings.DevType == IOL_Master.DeviceType.AB || portSettings.DevType == IOL_Master.DeviceType.SINGLE)
                    {
                        // These counter modes use fixed sizes set here rather than taken from the
                        // device: 10 input bytes and no output. This matches the ten byte slots
                        // CreateBitPdData fills for them, and gives five words in the Modbus
                        // layout (10 / 2).
                        portSettings.PdInSize = 10;
                        portSettings.PdOutSize = 0;
                    }
                    else if (portSettings.DevType == IOL_Master.DeviceType.FREQ || portSettings.DevType == IOL_Master.DeviceType.HIFREQ)
                    {
                        // The frequency modes use 4 input bytes and no output. This matches the
                        // four byte slots and two words that the row builders assign to them.
                        portSettings.PdInSize = 4;
                        portSettings.PdOutSize = 0;
                    }

                    // The list ends up holding Ports 1 to 16 in order. The network writers walk it
                    // in this order, so port blocks are packed one after another by ascending port
                    // number.
                    portSettingsList.Add(portSettings);
                }

                //接続機器情報記載処理
                csvFileWriter.WriteLine(new string[] { "ProjectName", projectName });
                // The four summary rows come first and keep this order: project name, master
                // product name, current IP address, and the network type string chosen above.
                csvFileWriter.WriteLine(new string[] { "IO-Link Master", productName });
                csvFileWriter.WriteLine(new string[] { "IP Address", ipAddress });
                csvFileWriter.WriteLine(new string[] { "Network Type", networkType });

                //ポートの接続機器情報記載処理
                csvFileWriter.WriteLine(new string[] { "PortNo.", "DeviceType", "IOFunc", "Endian", "VendorName", "DeviceName", "Label", "PDInSize[byte]", "PDOutSize[byte]", "PdInputWordCount[word]", "PdOutputWordCount[word]" });
                // One row per port follows the column header, with cells in the same order as the
                // column names, from Port 0 to Port F.
                for (int port = 1; port <= 16; port++)
                {
                    if (portSettingsList.Any(p => p.Port == port))
                    {
                        // Find returns the PortSettings whose one-based Port equals the loop
                        // counter, so counter 1 yields the settings built from index 0 and
                        // labelled Port0.
                        var param = portSettingsList.Find(p => p.Port == port);
                        // This only chooses the text shown in the table, and any value outside 0
                        // to 3 is printed as Little endian. The numeric Endian value itself is
                        // what CreateBitPdData and CreateWordPdData act on.
                        string endian = param.Endian switch
                        {
                            0 => "Little endian",
                            1 => "Big endian",
                            2 => "LE starts MSB",
                            3 => "Byte swap",
                            _ => "Little endian"
                        };

                        csvFileWriter.WriteLine(new string[] { "Port" + param.Portstring, param.DevType.ToString(), param.IOFunc.ToString(), endian, param.VendorName, param.DeviceName, param.Label, param.PdInSize.ToString(), param.PdOutSize.ToString(), param.PdInputWordCount.ToString(), param.PdOutputWordCount.ToString() });
                        // Totals are built from the configured word counts, not from the device's
                        // PdInSize or PdOutSize. This matches how the writers advance their
                        // addresses: a port with 3 configured input words adds 6 bytes even if its
                        // device reports 5.
                        pdInSizeSum += param.PdInputWordCount * 2;
                        pdOutSizeSum += param.PdOutputWordCount * 2;
                    }
                    else
                    {
                        string portAddress = port switch
                        {
                            1 => "0",
                            2 => "1",
                            3 => "2",
                            4 => "3",
                            5 => "4",
                            6 => "5",
                            7 => "6",
                            8 => "7",
                            9 => "8",
                            10 => "9",
                            11 => "A",
                            12 => "B",
                            13 => "C",
                            14 => "D",
                            15 => "E",
                            16 => "F",
                            _ => ""
                        };
                        csvFileWriter.WriteLine(new string[] { "Port" + portAddress});
                    }
                }

                //プロセスデータサイズ計算記載処理
                if (networkType == "EtherNet/IP")
                {
                    // EtherNet/IP adds 4 fixed header bytes in each direction, the bytes 0 to 3
                    // that the writer lists. For example, ports with 2 and 3 input words give 10 +
                    // 4 = 14 input bytes.
                    csvFileWriter.WriteLine(new string[] { "PDIn DataSizeSum[byte]", (pdInSizeSum + 4).ToString() });
                    csvFileWriter.WriteLine(new string[] { "PDOut DataSizeSum[byte]", (pdOutSizeSum + 4).ToString() });

                    CreateData_EtherNetIP(csvFileWriter, portSettingsList);
                }
                else if (networkType == "Ethernet&Modbus/TCP")
                {
                    // Modbus/TCP has a 36-byte input header (bytes 0 to 35) and no output header,
                    // so only the input total is increased. With a single 4-word input port the
                    // input total reads 8 + 36 = 44.
                    csvFileWriter.WriteLine(new string[] { "PDIn DataSizeSum[byte]", (pdInSizeSum + 36).ToString() });
                    csvFileWriter.WriteLine(new string[] { "PDOut DataSizeSum[byte]", pdOutSizeSum.ToString() });

                    CreateData_ModbusTCP(csvFileWriter, portSettingsList);
                }
                else if (networkType == "CC-Link IE Field Basic")
                {
                    // CC-Link IE Field Basic uses the same 4-byte header in each direction as
                    // EtherNet/IP.
                    csvFileWriter.WriteLine(new string[] { "PDIn DataSizeSum[byte]", (pdInSizeSum + 4).ToString() });
                    csvFileWriter.WriteLine(new string[] { "PDOut DataSizeSum[byte]", (pdOutSizeSum + 4).ToString() });

                    // Passing 0 selects the Field Basic comment keys and leaves output byte 3, bit
                    // 6 reserved.
                    CreateData_CCLink(csvFileWriter, portSettingsList, 0);
                }
                else if (networkType == "CC-Link IE Field" || networkType == "CC-Link IE TSN")
                {
                    csvFileWriter.WriteLine(new string[] { "PDIn DataSizeSum[byte]", (pdInSizeSum + 4).ToString() });
                    csvFileWriter.WriteLine(new string[] { "PDOut DataSizeSum[byte]", (pdOutSizeSum + 4).ToString() });

                    // CC-Link IE Field and TSN share this call. Passing 1 selects the CC-Link IE
                    // Field key set and writes the error-handling-switch row at output byte 3, bit
                    // 6.
                    CreateData_CCLink(csvFileWriter, portSettingsList, 1);
                }

                //データ書き込み処理終了
                csvFileWriter.Close();
                // Returned only after the writer for the chosen network has emitted all of its
                // rows and the output has been closed.
                return 0;
            }
            catch (Exception)
            {
                // Any exception after the file was opened ends here, including exceptions thrown
                // inside the writer methods. The partial file is closed and deleted so no
                // half-written map remains, and 3001 is returned.
                csvFileWriter.Close();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                return 3001;
            }

        }

        #region EtherNetIP
        /// <summary>
        /// EtherNet/IP選択時に必要なデータを作成
        /// </summary>
        /// <param name="csvFileWriter">csvFileWriter</param>
        /// <param name="portSettingsList">portSettingsList</param>
        private void CreateData_EtherNetIP(CSVFileWriter csvFileWriter, List<PortSettings> portSettingsList)
        {
            // Prefix for every comment key used in this method; it must match the EtherNet/IP
            // entries of the comment table exactly, or rows get the not-found placeholder.
            string network = "EtherNet/IP";

            //データ作成
            //ヘッダ～デジタル入力(ポートからのIN)
            //--          
            csvFileWriter.WriteLine(new string[] { "Bit format list view" });
            // The bit view has one row per bit, with columns for direction, byte address, bit
            // within the byte, comment, data type, the item's starting bit offset and its total
            // bit length. Input rows and output rows share this one table, inputs first.
            csvFileWriter.WriteLine(new string[] { "In/Out", "ByteAddr", "BitAddr", "Comment", "Type", "BitOffset", "BitLength" });

            //デジタル入力Port0～デジタル入力PortF
            csvFileWriter.WriteLine(new string[] { "In", "0", "0", GetComment(network, 00), "Boolean", "", "1" });
            // Bytes 0 and 1 hold one digital-input bit per port. Byte 0 bit n is port n, byte 1
            // bit n is port 8 + n, and comment numbers 0 to 15 follow the same order.
            csvFileWriter.WriteLine(new string[] { "In", "0", "1", GetComment(network, 01), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "2", GetComment(network, 02), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "3", GetComment(network, 03), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "4", GetComment(network, 04), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "5", GetComment(network, 05), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "6", GetComment(network, 06), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "7", GetComment(network, 07), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "0", GetComment(network, 08), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "1", GetComment(network, 09), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "2", GetComment(network, 10), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "3", GetComment(network, 11), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "4", GetComment(network, 12), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "5", GetComment(network, 13), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "6", GetComment(network, 14), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "7", GetComment(network, 15), "Boolean", "", "1" });

            //ヘッダ～入出力電源供給フラグ
            csvFileWriter.WriteLine(new string[] { "In", "2", "0", GetComment(network, 21), "Integer", "", "4" });
            // Bits 0 to 3 of byte 2 form one 4-bit integer, so each of the four rows repeats key
            // 21 with length 4. Bit 4 is reserved, and bits 5 to 7 are single flags with keys 22
            // to 24.
            csvFileWriter.WriteLine(new string[] { "In", "2", "1", GetComment(network, 21), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "2", GetComment(network, 21), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "3", GetComment(network, 21), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "5", GetComment(network, 22), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "6", GetComment(network, 23), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "7", GetComment(network, 24), "Boolean", "", "1" });

            //ヘッダ～エラーフラグ
            csvFileWriter.WriteLine(new string[] { "In", "3", "0", GetComment(network, 31), "Integer", "", "4" });
            // Byte 3 follows the same pattern as byte 2, with keys 31 to 34: a 4-bit integer on
            // bits 0 to 3, a reserved bit 4, and flags on bits 5 to 7.
            csvFileWriter.WriteLine(new string[] { "In", "3", "1", GetComment(network, 31), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "2", GetComment(network, 31), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "3", GetComment(network, 31), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "5", GetComment(network, 32), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "6", GetComment(network, 33), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "7", GetComment(network, 34), "Boolean", "", "1" });

            //ポート入力
            int byteAddr = 3;
            // byteAddr holds the last address already used. CreateBitPdData starts at byteAddr +
            // 1, so the first port with input words begins at byte 4, just after the header.
            foreach (var portSettings in portSettingsList)
            {
                // A port with zero configured input words takes no space and adds no rows, and the
                // next port starts where this one would have.
                if (portSettings.PdInputWordCount != 0)
                {
                    List<CsvEntry> resultList = new List<CsvEntry>();
                    // Returns the port's rows already in address order, one per bit of every byte
                    // reserved for the port.
                    var returnValue = CreateBitPdData(portSettings, byteAddr, 1, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.ByteAddr), Convert.ToString(param.BitAddr), param.Comment, param.Type, Convert.ToString(param.BitOffset), Convert.ToString(param.BitLength) });
                    }
                    // Moves past the words this port reserves. After a 2-word port starting at
                    // byte 4 the value is 7, so the next port starts at byte 8.
                    byteAddr = byteAddr + (portSettings.PdInputWordCount * 2);
                }
            }
            //ヘッダ~テーブル
            //--
            //~ポートからのOUT
            //--
            //デジタル出力Port0～デジタル出力PortF
            csvFileWriter.WriteLine(new string[] { "Out", "0", "0", GetComment(network, 50), "Boolean", "", "1" });
            // Output rows restart at byte 0 because outputs have their own address space. Bytes 0
            // and 1 hold one digital-output bit per port, with keys 50 to 65 in port order.
            csvFileWriter.WriteLine(new string[] { "Out", "0", "1", GetComment(network, 51), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "2", GetComment(network, 52), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "3", GetComment(network, 53), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "4", GetComment(network, 54), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "5", GetComment(network, 55), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "6", GetComment(network, 56), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "7", GetComment(network, 57), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "0", GetComment(network, 58), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "1", GetComment(network, 59), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "2", GetComment(network, 60), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "3", GetComment(network, 61), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "4", GetComment(network, 62), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "5", GetComment(network, 63), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "6", GetComment(network, 64), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "7", GetComment(network, 65), "Boolean", "", "1" });

            //ヘッダ～エンコーダカウンタリセット
            csvFileWriter.WriteLine(new string[] { "Out", "2", "0", GetComment(network, 71), "Boolean", "", "1" });
            // Byte 2 carries control bits: bit 0 has key 71, bits 1 to 5 are reserved, bit 6 has
            // key 72 and bit 7 has key 73.
            csvFileWriter.WriteLine(new string[] { "Out", "2", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "6", GetComment(network, 72), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "7", GetComment(network, 73), "Boolean", "", "1" });

            //ヘッダ～エラークリア
            csvFileWriter.WriteLine(new string[] { "Out", "3", "0", GetComment(network, 999), "", "", "" });
            // Byte 3 is reserved except bit 7, which has key 81.
            csvFileWriter.WriteLine(new string[] { "Out", "3", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "7", GetComment(network, 81), "Boolean", "", "1" });

            //ポート出力
            byteAddr = 3;
            // Output port data also starts at byte 4, after the 4 fixed output bytes. Each port
            // advances the address by its configured output words.
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdOutputWordCount != 0)
                {
                    List<CsvEntry> resultList = new List<CsvEntry>();
                    // Direction 2 makes CreateBitPdData use the port's output size, output item
                    // list and output word count.
                    var returnValue = CreateBitPdData(portSettings, byteAddr, 2, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.ByteAddr), Convert.ToString(param.BitAddr), param.Comment, param.Type, Convert.ToString(param.BitOffset), Convert.ToString(param.BitLength) });
                    }
                    byteAddr = byteAddr + (portSettings.PdOutputWordCount * 2);
                }
            }
            //ワードフォーマットリストビュー
            //--
            csvFileWriter.WriteLine(new string[] { " " });
            // A row holding a single space separates the bit view from the word view that follows.
            csvFileWriter.WriteLine(new string[] { "Word format list view" });
            // The word view has one row per 16-bit word, with columns for direction, word address,
            // comment, the item's starting word within the port, and its bit length.
            csvFileWriter.WriteLine(new string[] { "In/Out", "WordAddr", "Comment", "WordOffset", "BitLength" });

            //ヘッダ~ポートからのIN
            //--
            csvFileWriter.WriteLine(new string[] { "In", "0", GetComment(network, 501), "", "" });
            // Words 0 and 1 cover the same four header bytes as the bit view; word n spans bytes
            // 2n and 2n + 1.
            csvFileWriter.WriteLine(new string[] { "In", "1", GetComment(network, 502), "", "" });

            // Starting at 1 puts the first port at word 2, which is byte 4 in the bit view, so
            // both views describe the same addresses.
            int wordAddr = 1;
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdInputWordCount != 0)
                {
                    List<CsvEntryWord> resultList = new List<CsvEntryWord>();
                    var returnValue = CreateWordPdData(portSettings, wordAddr, 1, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.WordAddr), param.Comment, Convert.ToString(param.WordOffset), Convert.ToString(param.BitLength) });
                    }
                    // Advances by the configured word count, the same step the bit view takes in
                    // bytes (words × 2).
                    wordAddr = wordAddr + (portSettings.PdInputWordCount);
                }
            }

            //ヘッダ~テーブル
            //--
            //ポートからのOUT
            //--          
            csvFileWriter.WriteLine(new string[] { "Out", "0", GetComment(network, 551), "", "" });
            // Output header words 0 and 1 come first; output ports follow from word 2.
            csvFileWriter.WriteLine(new string[] { "Out", "1", GetComment(network, 552), "", "" });

            // Reset for the output side, which again starts its ports at word 2.
            wordAddr = 1;
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdOutputWordCount != 0)
                {
                    List<CsvEntryWord> resultList = new List<CsvEntryWord>();
                    var returnValue = CreateWordPdData(portSettings, wordAddr, 2, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.WordAddr), param.Comment, Convert.ToString(param.WordOffset), Convert.ToString(param.BitLength) });
                    }
                    wordAddr = wordAddr + (portSettings.PdOutputWordCount);
                }
            }
        }
        #endregion

        #region ModbusTCP
        /// <summary>
        /// Modbus/TCP選択時に必要なデータを作成
        /// </summary>
        /// <param name="csvFileWriter">csvFileWriter</param>
        /// <param name="portSettingsList">portSettingsList</param>
        private void CreateData_ModbusTCP(CSVFileWriter csvFileWriter, List<PortSettings> portSettingsList)
        {
            // Comment-key prefix for this layout; it equals the networkType string the product
            // switch returns for value 5.
            string network = "Ethernet&Modbus/TCP";

            //データ作成
            //ヘッダ~ポートからのIN
            //--          
            csvFileWriter.WriteLine(new string[] { "Bit format list view" });
            // The bit-view columns are the same as in the other layouts, but here the input header
            // is 36 bytes long and there is no fixed output header at all.
            csvFileWriter.WriteLine(new string[] { "In/Out", "ByteAddr", "BitAddr", "Comment", "Type", "BitOffset", "BitLength" });

            //ステータスフラグ
            csvFileWriter.WriteLine(new string[] { "In", "0", "0", GetComment(network, 00), "Integer", "", "4" });
            // Byte 0: bits 0 to 3 form the 4-bit latest event channel (key 0), bit 4 is reserved,
            // and bits 5 to 7 are single flags with keys 1 to 3.
            csvFileWriter.WriteLine(new string[] { "In", "0", "1", GetComment(network, 00), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "2", GetComment(network, 00), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "3", GetComment(network, 00), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "5", GetComment(network, 01), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "6", GetComment(network, 02), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "7", GetComment(network, 03), "Boolean", "", "1" });

            //エラー
            csvFileWriter.WriteLine(new string[] { "In", "1", "0", GetComment(network, 04), "Integer", "", "4" });
            // Byte 1: bits 0 to 3 form the 4-bit latest error channel (key 4), bits 4 and 5 are
            // reserved, and bits 6 and 7 are flags with keys 5 and 6.
            csvFileWriter.WriteLine(new string[] { "In", "1", "1", GetComment(network, 04), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "2", GetComment(network, 04), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "3", GetComment(network, 04), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "6", GetComment(network, 05), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "7", GetComment(network, 06), "Boolean", "", "1" });

            //ポートからのステータスフラグ
            csvFileWriter.WriteLine(new string[] { "In", "2", "0", GetComment(network, 10), "Boolean", "", "1" });
            // Bytes 2 and 3 hold one flag per port. Byte 2 bit n is port n, byte 3 bit n is port 8
            // + n, and keys 10 to 25 follow that order.
            csvFileWriter.WriteLine(new string[] { "In", "2", "1", GetComment(network, 11), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "2", GetComment(network, 12), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "3", GetComment(network, 13), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "4", GetComment(network, 14), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "5", GetComment(network, 15), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "6", GetComment(network, 16), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "7", GetComment(network, 17), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "0", GetComment(network, 18), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "1", GetComment(network, 19), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "2", GetComment(network, 20), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "3", GetComment(network, 21), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "4", GetComment(network, 22), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "5", GetComment(network, 23), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "6", GetComment(network, 24), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "7", GetComment(network, 25), "Boolean", "", "1" });

            //ポートからのエラー
            csvFileWriter.WriteLine(new string[] { "In", "4", "0", GetComment(network, 30), "", "", "16" });
            // Bytes 4 and 5 together form the 16-bit latest error code, so each of their 16 rows
            // repeats key 30 with length 16 and an empty type.
            csvFileWriter.WriteLine(new string[] { "In", "4", "1", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "4", "2", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "4", "3", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "4", "4", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "4", "5", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "4", "6", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "4", "7", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "0", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "1", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "2", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "3", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "4", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "5", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "6", GetComment(network, 30), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "5", "7", GetComment(network, 30), "", "", "16" });
            // Bytes 6 and 7 hold the 16-bit index of the latest error cause, with key 31 on every
            // bit.
            csvFileWriter.WriteLine(new string[] { "In", "6", "0", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "1", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "2", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "3", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "4", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "5", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "6", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "6", "7", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "0", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "1", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "2", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "3", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "4", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "5", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "6", GetComment(network, 31), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "7", "7", GetComment(network, 31), "", "", "16" });
            // Byte 8 holds the 8-bit subindex (key 32); byte 9 is entirely reserved.
            csvFileWriter.WriteLine(new string[] { "In", "8", "0", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "1", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "2", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "3", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "4", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "5", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "6", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "8", "7", GetComment(network, 32), "", "", "8" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", "7", GetComment(network, 999), "", "", "" });

            //ポートからのイベント
            csvFileWriter.WriteLine(new string[] { "In", "10", "0", GetComment(network, 40), "Boolean", "", "1" });
            // Byte 10: bits 0 to 5 flag events 0 to 5 (keys 40 to 45), bit 6 is reserved, and bit
            // 7 marks detailed information (key 46).
            csvFileWriter.WriteLine(new string[] { "In", "10", "1", GetComment(network, 41), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "10", "2", GetComment(network, 42), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "10", "3", GetComment(network, 43), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "10", "4", GetComment(network, 44), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "10", "5", GetComment(network, 45), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "10", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "10", "7", GetComment(network, 46), "Boolean", "", "1" });

            //ポートからのイベント情報
            csvFileWriter.WriteLine(new string[] { "In", "11", "0", GetComment(network, 51), "", "", "3" });
            // Each of the six events takes a block starting at byte 11 + 4k, with keys starting at
            // 51 + 10k. The first byte holds 3 bits of cause, 1 bit of source, 2 bits of meaning
            // and 2 bits of type. The next two bytes hold a 16-bit code, and a reserved byte
            // follows every block except event 5's. Event 2, for example, uses bytes 19 to 21 with
            // keys 71 to 75, with byte 22 reserved.
            csvFileWriter.WriteLine(new string[] { "In", "11", "1", GetComment(network, 51), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "11", "2", GetComment(network, 51), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "11", "3", GetComment(network, 52), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "11", "4", GetComment(network, 53), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "11", "5", GetComment(network, 53), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "11", "6", GetComment(network, 54), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "11", "7", GetComment(network, 54), "", "", "2" });
            // Bytes 12 and 13 hold event 0's 16-bit event code; every bit repeats key 55 with
            // length 16.
            csvFileWriter.WriteLine(new string[] { "In", "12", "0", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "1", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "2", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "3", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "4", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "5", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "6", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "12", "7", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "0", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "1", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "2", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "3", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "4", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "5", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "6", GetComment(network, 55), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "13", "7", GetComment(network, 55), "", "", "16" });
            // Byte 14 pads event 0's block to four bytes so the next event starts at byte 15.
            csvFileWriter.WriteLine(new string[] { "In", "14", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", "7", GetComment(network, 999), "", "", "" });
            // Event 1 block: bytes 15 to 17 with keys 61 to 65, followed by reserved byte 18.
            csvFileWriter.WriteLine(new string[] { "In", "15", "0", GetComment(network, 61), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "1", GetComment(network, 61), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "2", GetComment(network, 61), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "3", GetComment(network, 62), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "4", GetComment(network, 63), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "5", GetComment(network, 63), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "6", GetComment(network, 64), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "15", "7", GetComment(network, 64), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "0", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "1", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "2", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "3", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "4", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "5", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "6", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "16", "7", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "0", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "1", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "2", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "3", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "4", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "5", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "6", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "17", "7", GetComment(network, 65), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "18", "7", GetComment(network, 999), "", "", "" });
            // Event 2 block: bytes 19 to 21 with keys 71 to 75, followed by reserved byte 22.
            csvFileWriter.WriteLine(new string[] { "In", "19", "0", GetComment(network, 71), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "1", GetComment(network, 71), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "2", GetComment(network, 71), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "3", GetComment(network, 72), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "4", GetComment(network, 73), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "5", GetComment(network, 73), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "6", GetComment(network, 74), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "19", "7", GetComment(network, 74), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "0", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "1", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "2", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "3", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "4", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "5", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "6", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "20", "7", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "0", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "1", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "2", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "3", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "4", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "5", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "6", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "21", "7", GetComment(network, 75), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "22", "7", GetComment(network, 999), "", "", "" });
            // Event 3 block: bytes 23 to 25 with keys 81 to 85, followed by reserved byte 26.
            csvFileWriter.WriteLine(new string[] { "In", "23", "0", GetComment(network, 81), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "1", GetComment(network, 81), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "2", GetComment(network, 81), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "3", GetComment(network, 82), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "4", GetComment(network, 83), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "5", GetComment(network, 83), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "6", GetComment(network, 84), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "23", "7", GetComment(network, 84), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "0", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "1", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "2", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "3", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "4", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "5", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "6", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "24", "7", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "0", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "1", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "2", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "3", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "4", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "5", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "6", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "25", "7", GetComment(network, 85), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "26", "7", GetComment(network, 999), "", "", "" });
            // Event 4 block: bytes 27 to 29 with keys 91 to 95, followed by reserved byte 30.
            csvFileWriter.WriteLine(new string[] { "In", "27", "0", GetComment(network, 91), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "1", GetComment(network, 91), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "2", GetComment(network, 91), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "3", GetComment(network, 92), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "4", GetComment(network, 93), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "5", GetComment(network, 93), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "6", GetComment(network, 94), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "27", "7", GetComment(network, 94), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "0", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "1", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "2", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "3", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "4", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "5", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "6", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "28", "7", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "0", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "1", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "2", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "3", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "4", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "5", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "6", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "29", "7", GetComment(network, 95), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "30", "7", GetComment(network, 999), "", "", "" });
            // Event 5 block: bytes 31 to 33 with keys 101 to 105. No reserved byte follows,
            // because byte 34 carries the control bits.
            csvFileWriter.WriteLine(new string[] { "In", "31", "0", GetComment(network, 101), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "1", GetComment(network, 101), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "2", GetComment(network, 101), "", "", "3" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "3", GetComment(network, 102), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "4", GetComment(network, 103), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "5", GetComment(network, 103), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "6", GetComment(network, 104), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "31", "7", GetComment(network, 104), "", "", "2" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "0", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "1", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "2", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "3", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "4", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "5", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "6", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "32", "7", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "0", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "1", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "2", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "3", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "4", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "5", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "6", GetComment(network, 105), "", "", "16" });
            csvFileWriter.WriteLine(new string[] { "In", "33", "7", GetComment(network, 105), "", "", "16" });

            //ステータス操作
            csvFileWriter.WriteLine(new string[] { "In/Out", "34", "0", GetComment(network, 111), "Boolean", "", "1" });
            // Bits 0 to 3 of byte 34 are listed with direction In/Out and keys 111 to 114,
            // although they sit inside the input header; bits 4 to 7 are reserved inputs.
            csvFileWriter.WriteLine(new string[] { "In/Out", "34", "1", GetComment(network, 112), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In/Out", "34", "2", GetComment(network, 113), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In/Out", "34", "3", GetComment(network, 114), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "34", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "34", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "34", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "34", "7", GetComment(network, 999), "", "", "" });

            //予約
            csvFileWriter.WriteLine(new string[] { "In", "35", "0", GetComment(network, 999), "", "", "" });
            // Byte 35 is fully reserved. With it the input header spans 36 bytes, the amount added
            // to the input total in ExportProcessDataToCsv.
            csvFileWriter.WriteLine(new string[] { "In", "35", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "35", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "35", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "35", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "35", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "35", "6", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "35", "7", GetComment(network, 999), "", "", "" });

            //ポート入力
            int byteAddr = 35;
            // Port input begins at byte 36. With modbus set, CreateBitPdData ignores the port's
            // endian setting and sizes each block from the device's PD size rounded up to whole
            // words, but this loop still advances by the configured word count. A port with
            // PdInSize 3 and 4 configured words gets rows for bytes 36 to 39, and the next port
            // starts at byte 44.
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdInputWordCount != 0)
                {
                    List<CsvEntry> resultList = new List<CsvEntry>();
                    var returnValue = CreateBitPdData(portSettings, byteAddr, 1, true);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.ByteAddr), Convert.ToString(param.BitAddr), param.Comment, param.Type, Convert.ToString(param.BitOffset), Convert.ToString(param.BitLength) });
                    }
                    byteAddr = byteAddr + (portSettings.PdInputWordCount * 2);
                }
            }

            //ヘッダ~テーブル
            //~ポートからのOUT
            //--
            byteAddr = -1;
            // Starting at -1 makes the first output port begin at byte 0, since this layout has no
            // fixed output header.
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdOutputWordCount != 0)
                {
                    List<CsvEntry> resultList = new List<CsvEntry>();
                    // Output blocks are likewise sized from PdOutSize rounded up to whole words
                    // and placed little-endian, while the address advances by the configured
                    // output words.
                    var returnValue = CreateBitPdData(portSettings, byteAddr, 2, true);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.ByteAddr), Convert.ToString(param.BitAddr), param.Comment, param.Type, Convert.ToString(param.BitOffset), Convert.ToString(param.BitLength) });
                    }
                    byteAddr = byteAddr + (portSettings.PdOutputWordCount * 2);
                }
            }

            //ワードフォーマットリストビュー
            //--
            csvFileWriter.WriteLine(new string[] { " " });
            csvFileWriter.WriteLine(new string[] { "Word format list view" });
            csvFileWriter.WriteLine(new string[] { "In/Out", "WordAddr", "Comment", "WordOffset", "BitLength" });

            //ヘッダ～ポートからのIN
            //--
            csvFileWriter.WriteLine(new string[] { "In", "0", GetComment(network, 501), "", "" });
            // Word view of the 36-byte header: words 0 to 16 are inputs with keys 501 to 517, and
            // word n covers bytes 2n and 2n + 1. Word 5, for example, spans the event flags in
            // byte 10 and the first byte of event 0 in byte 11.
            csvFileWriter.WriteLine(new string[] { "In", "1", GetComment(network, 502), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "2", GetComment(network, 503), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "3", GetComment(network, 504), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "4", GetComment(network, 505), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "5", GetComment(network, 506), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "6", GetComment(network, 507), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "7", GetComment(network, 508), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "8", GetComment(network, 509), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "9", GetComment(network, 510), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "10", GetComment(network, 511), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "11", GetComment(network, 512), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "12", GetComment(network, 513), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "13", GetComment(network, 514), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "14", GetComment(network, 515), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "15", GetComment(network, 516), "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "16", GetComment(network, 517), "", "" });
            // Word 17 spans bytes 34 and 35, the control bits and the reserved byte, and carries
            // In/Out like those bit rows.
            csvFileWriter.WriteLine(new string[] { "In/Out", "17", GetComment(network, 518), "", "" });

            // Starting at 17 makes port input begin at word 18, the same place as byte 36 in the
            // bit view.
            int wordAddr = 17;
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdInputWordCount != 0)
                {
                    List<CsvEntryWord> resultList = new List<CsvEntryWord>();
                    var returnValue = CreateWordPdData(portSettings, wordAddr, 1, true);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.WordAddr), param.Comment, Convert.ToString(param.WordOffset), Convert.ToString(param.BitLength) });
                    }
                    // Advances by configured words, matching the bit view's step of two bytes per
                    // word.
                    wordAddr = wordAddr + (portSettings.PdInputWordCount);
                }
            }

            //ヘッダ～テーブル
            //--
            //ポートからのOUT
            //--
            wordAddr = -1;
            // Starting at -1 makes outputs begin at word 0, as the output side has no header
            // words.
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdOutputWordCount != 0)
                {
                    List<CsvEntryWord> resultList = new List<CsvEntryWord>();
                    var returnValue = CreateWordPdData(portSettings, wordAddr, 2, true);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.WordAddr), param.Comment, Convert.ToString(param.WordOffset), Convert.ToString(param.BitLength) });
                    }
                    wordAddr = wordAddr + (portSettings.PdOutputWordCount);
                }
            }
        }
        #endregion


        #region CCLink
        /// <summary>
        /// CC-LinkFB/TSN選択時に必要なデータを作成
        /// </summary>
        /// <param name="csvFileWriter">csvFileWriter</param>
        /// <param name="portSettingsList">portSettingsList</param>
        /// <param name="networkType">0:CCLinkFB/1:CCLink</param>
        private void CreateData_CCLink(CSVFileWriter csvFileWriter, List<PortSettings> portSettingsList, int networkType)
        {
            string network = string.Empty;
            // 0 selects the CC-Link IE Field Basic key set. Every other value, used for both
            // CC-Link IE Field and CC-Link IE TSN, selects the CC-Link IE Field set, because the
            // table holds no TSN keys.
            if (networkType == 0)
            {
                network = "CC-Link IE Field Basic";
            }
            else
            {
                network = "CC-Link IE Field";
            }
            //データ作成
            //ヘッダ～デジタル入力(ポートからのIN)
            //--          
            csvFileWriter.WriteLine(new string[] { "Bit format list view" });
            // Apart from the key prefix and output byte 3 bit 6, the rows follow the EtherNet/IP
            // layout byte for byte: 4 header bytes in each direction, with port data from byte 4
            // and word 2.
            csvFileWriter.WriteLine(new string[] { "In/Out", "ByteAddr", "BitAddr", "Comment", "Type", "BitOffset", "BitLength" });

            //デジタル入力Port0～デジタル入力PortF
            csvFileWriter.WriteLine(new string[] { "In", "0", "0", GetComment(network, 00), "Boolean", "", "1" });
            // Bytes 0 and 1 hold one digital-input bit per port, with keys 0 to 15 in port order:
            // byte 0 covers ports 0 to 7 and byte 1 covers ports 8 to F.
            csvFileWriter.WriteLine(new string[] { "In", "0", "1", GetComment(network, 01), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "2", GetComment(network, 02), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "3", GetComment(network, 03), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "4", GetComment(network, 04), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "5", GetComment(network, 05), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "6", GetComment(network, 06), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "0", "7", GetComment(network, 07), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "0", GetComment(network, 08), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "1", GetComment(network, 09), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "2", GetComment(network, 10), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "3", GetComment(network, 11), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "4", GetComment(network, 12), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "5", GetComment(network, 13), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "6", GetComment(network, 14), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "1", "7", GetComment(network, 15), "Boolean", "", "1" });

            //ヘッダ～入出力電源供給フラグ
            csvFileWriter.WriteLine(new string[] { "In", "2", "0", GetComment(network, 21), "Integer", "", "4" });
            // Byte 2 has a 4-bit latest event channel repeated on bits 0 to 3 (key 21), a reserved
            // bit 4, and flags 22 to 24 on bits 5 to 7.
            csvFileWriter.WriteLine(new string[] { "In", "2", "1", GetComment(network, 21), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "2", GetComment(network, 21), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "3", GetComment(network, 21), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "5", GetComment(network, 22), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "6", GetComment(network, 23), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "2", "7", GetComment(network, 24), "Boolean", "", "1" });

            //ヘッダ～エラーフラグ
            csvFileWriter.WriteLine(new string[] { "In", "3", "0", GetComment(network, 31), "Integer", "", "4" });
            // Byte 3 repeats that pattern with keys 31 to 34.
            csvFileWriter.WriteLine(new string[] { "In", "3", "1", GetComment(network, 31), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "2", GetComment(network, 31), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "3", GetComment(network, 31), "Integer", "", "4" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "5", GetComment(network, 32), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "6", GetComment(network, 33), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "In", "3", "7", GetComment(network, 34), "Boolean", "", "1" });

            //ポート入力
            int byteAddr = 3;
            // The first input port starts at byte 4, one past the last header byte.
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdInputWordCount != 0)
                {
                    List<CsvEntry> resultList = new List<CsvEntry>();
                    var returnValue = CreateBitPdData(portSettings, byteAddr, 1, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.ByteAddr), Convert.ToString(param.BitAddr), param.Comment, param.Type, Convert.ToString(param.BitOffset), Convert.ToString(param.BitLength) });
                    }
                    // Advances by two bytes per configured input word, so the next port with words
                    // starts right after this one.
                    byteAddr = byteAddr + portSettings.PdInputWordCount * 2;
                }
            }

            //ヘッダ～テーブル
            //--
            //～ポートからのOUT
            //--          
            //デジタル出力Port0～デジタル出力PortF
            csvFileWriter.WriteLine(new string[] { "Out", "0", "0", GetComment(network, 50), "Boolean", "", "1" });
            // The output side restarts at byte 0. Bytes 0 and 1 hold one digital-output bit per
            // port, with keys 50 to 65.
            csvFileWriter.WriteLine(new string[] { "Out", "0", "1", GetComment(network, 51), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "2", GetComment(network, 52), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "3", GetComment(network, 53), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "4", GetComment(network, 54), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "5", GetComment(network, 55), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "6", GetComment(network, 56), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "0", "7", GetComment(network, 57), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "0", GetComment(network, 58), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "1", GetComment(network, 59), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "2", GetComment(network, 60), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "3", GetComment(network, 61), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "4", GetComment(network, 62), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "5", GetComment(network, 63), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "6", GetComment(network, 64), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "1", "7", GetComment(network, 65), "Boolean", "", "1" });

            //ヘッダ～エンコーダカウンタリセット
            csvFileWriter.WriteLine(new string[] { "Out", "2", "0", GetComment(network, 71), "Boolean", "", "1" });
            // Byte 2: bit 0 has key 71, bits 1 to 5 are reserved, and bits 6 and 7 have keys 72
            // and 73.
            csvFileWriter.WriteLine(new string[] { "Out", "2", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "5", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "6", GetComment(network, 72), "Boolean", "", "1" });
            csvFileWriter.WriteLine(new string[] { "Out", "2", "7", GetComment(network, 73), "Boolean", "", "1" });

            //ヘッダ～エラークリア
            csvFileWriter.WriteLine(new string[] { "Out", "3", "0", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "1", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "2", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "3", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "4", GetComment(network, 999), "", "", "" });
            csvFileWriter.WriteLine(new string[] { "Out", "3", "5", GetComment(network, 999), "", "", "" });
            // Bit 6 of output byte 3 is the only row that differs between the two CC-Link
            // variants: reserved for Field Basic, key 82 for Field and TSN. A value other than 0
            // or 1 would write no row for this bit, but the only callers pass 0 or 1.
            if (networkType == 0)
            {
                csvFileWriter.WriteLine(new string[] { "Out", "3", "6", GetComment(network, 999), "", "", "" });
            }
            else if (networkType == 1)
            {
                csvFileWriter.WriteLine(new string[] { "Out", "3", "6", GetComment(network, 82), "Boolean", "", "1" });
            }
            // Bit 7 has key 81 in both variants.
            csvFileWriter.WriteLine(new string[] { "Out", "3", "7", GetComment(network, 81), "Boolean", "", "1" });

            //ポート出力
            byteAddr = 3;
            // Output ports start at byte 4 in list order, each advancing by its configured output
            // words.
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdOutputWordCount != 0)
                {
                    List<CsvEntry> resultList = new List<CsvEntry>();
                    var returnValue = CreateBitPdData(portSettings, byteAddr, 2, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.ByteAddr), Convert.ToString(param.BitAddr), param.Comment, param.Type, Convert.ToString(param.BitOffset), Convert.ToString(param.BitLength) });
                    }
                    byteAddr = byteAddr + (portSettings.PdOutputWordCount * 2);
                }
            }

            //ワードフォーマットリストビュー
            //--
            csvFileWriter.WriteLine(new string[] { " " });
            csvFileWriter.WriteLine(new string[] { "Word format list view" });
            csvFileWriter.WriteLine(new string[] { "In/Out", "WordAddr", "Comment", "WordOffset", "BitLength" });

            //ヘッダ~ポートからのIN
            //--
            csvFileWriter.WriteLine(new string[] { "In", "0", GetComment(network, 501), "", "" });
            // Input words 0 and 1 cover header bytes 0 to 3 with keys 501 and 502.
            csvFileWriter.WriteLine(new string[] { "In", "1", GetComment(network, 502), "", "" });

            // Port input words start at 2, which is byte 4 in the bit view.
            int wordAddr = 1;
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdInputWordCount != 0)
                {
                    List<CsvEntryWord> resultList = new List<CsvEntryWord>();
                    var returnValue = CreateWordPdData(portSettings, wordAddr, 1, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.WordAddr), param.Comment, Convert.ToString(param.WordOffset), Convert.ToString(param.BitLength) });
                    }
                    wordAddr = wordAddr + (portSettings.PdInputWordCount);
                }
            }

            //ヘッダ~テーブル
            //--
            //ポートからのOUT
            //--          
            csvFileWriter.WriteLine(new string[] { "Out", "0", GetComment(network, 551), "", "" });
            // Output header words 0 and 1, then output ports from word 2.
            csvFileWriter.WriteLine(new string[] { "Out", "1", GetComment(network, 552), "", "" });

            // Reset so output ports start again at word 2.
            wordAddr = 1;
            foreach (var portSettings in portSettingsList)
            {
                if (portSettings.PdOutputWordCount != 0)
                {
                    List<CsvEntryWord> resultList = new List<CsvEntryWord>();
                    var returnValue = CreateWordPdData(portSettings, wordAddr, 2, false);

                    foreach (var param in returnValue)
                    {
                        csvFileWriter.WriteLine(new string[] { param.InOut, Convert.ToString(param.WordAddr), param.Comment, Convert.ToString(param.WordOffset), Convert.ToString(param.BitLength) });
                    }
                    wordAddr = wordAddr + (portSettings.PdOutputWordCount);
                }
            }
        }
        #endregion

        #region BitCreate 汎用メソッド
        /// <summary>
        /// Bitフォーマットデータ作成用メソッド
        /// </summary>
        /// <param name="portSettings">portSettings</param>
        /// <param name="currentByteAddr">current_ByteAddr</param>
        /// <param name="inout">1:In/2:Out</param>
        /// <param name="modbus">ModbusTCPの場合true</param>
        /// <returns></returns>
        private List<CsvEntry> CreateBitPdData(PortSettings portSettings, int currentByteAddr, int inout, bool modbus)
        {
            // Builds one CsvEntry per bit for the bytes reserved for one port in one direction,
            // labels them all Reserve, then overwrites the bits that hold data. IO-Link devices
            // are labelled item by item; the counter and frequency modes get fixed byte blocks.
            // The caller passes the last address already used and gets back entries in
            // byte-then-bit order, which ByteSwap relies on. Only inout 1 and 2 are handled: any
            // other value leaves the word count at 0 and returns an empty list.
            string inOut = string.Empty;
            int wordCount = 0;
            int pdSize = 0;
            List<ProcessData>? pdList = new List<ProcessData>();
            string portNumber = portSettings.Portstring;
            // In the Modbus layout the port's endian setting is ignored and every item is placed
            // as little endian (0).
            int endian = 0;
            if (!modbus)
            {
                endian = portSettings.Endian;
            }
            IOL_Master.DeviceType devType = portSettings.DevType;
            int startByte = 0;
            int maxByte = 0;
            int currentMinByte = 0;

            if (inout == 1)
            {
                inOut = "In";
                // In the Modbus layout the block size comes from the device's PD size rounded up
                // to whole words (3 bytes give 2 words). Otherwise it is the configured word
                // count, which may be larger than the data.
                pdSize = portSettings.PdInSize;
                // The export assigns PdInList only for IO-Link devices, so for other types this
                // holds whatever PortSettings starts with. The IO-Link branch checks for null
                // before using it.
                pdList = portSettings.PdInList;
                //ModbusTCPの場合はwordCountにpdSizeを割った数を指定
                wordCount = modbus ? CustomDivide(pdSize, 2) : portSettings.PdInputWordCount;
            }
            else if (inout == 2)
            {
                inOut = "Out";
                wordCount = portSettings.PdOutputWordCount;
                pdSize = portSettings.PdOutSize;
                pdList = portSettings.PdOutList;
                //ModbusTCPの場合はwordCountにpdSizeを割った数を指定
                wordCount = modbus ? CustomDivide(pdSize, 2) : portSettings.PdOutputWordCount;
            }

            // startByte is the first byte of the block, maxByte its last reserved byte, and
            // currentMinByte the last byte actually covered by PD data. With currentByteAddr 3, 2
            // words and PdInSize 3, these are 4, 7 and 6.
            startByte = currentByteAddr + 1;
            maxByte = startByte + wordCount * 2 - 1;
            currentMinByte = startByte + pdSize - 1;

            //まず全部要領を埋める
            List<CsvEntry> allNullEntries = new List<CsvEntry>();

            // Every bit of every reserved byte gets a row up front, so bytes the device does not
            // use still appear, marked Reserve.
            for (int i = startByte; i <= maxByte; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    allNullEntries.Add(new CsvEntry
                    {
                        InOut = inOut,
                        ByteAddr = i,
                        BitAddr = j,
                        Comment = "Reserve"
                    });
                }
            }

            // IO-Link devices are laid out from their own item list; the other types use the fixed
            // layouts further down.
            if (devType == IOL_Master.DeviceType.IO_Link_Device)
            {
                if (pdList == null)
                {
                    // Without an item list, the port's space is reported as reserved only.
                    return allNullEntries;
                }

                // BitOffsetで昇順にソート
                var sortedPdList = pdList.OrderBy(pd => pd.BitOffset).ToList();


                // Items are processed in rising BitOffset order. Where two items claim the same
                // bit, the one written last, the larger offset, keeps its label.
                foreach (var param in sortedPdList)
                {
                    int offset = param.BitOffset;
                    // A zero or negative length is treated as one bit, so the item still appears
                    // in the map.
                    int length = param.BitLength > 0 ? param.BitLength : 1;
                    string dataType = param.Type; 
                    string name = param.Name;

                    // バイト単位のアドレスを計算
                    int minByte = currentMinByte;
                    // baseByte is the byte, counted from the block start, where the item's offset
                    // falls, and bitInByte is its position in that byte. Offset 10 gives startByte
                    // + 1 and bit 2.
                    int baseByte = startByte + (offset / 8);
                    int bitInByte = offset %8;

                    for (int i = 0; i < length; i++)
                    {
                        int curByteAddr = 0;
                        // The bit position wraps within the byte, and the byte advances every 8
                        // bits, counted from bit 0 of the item's starting byte.
                        int curBitAddr = (bitInByte + i) % 8;
                        // wordCnt is the number of padding bytes between the last data byte and
                        // the end of the block; with maxByte 7 and minByte 6 it is 1.
                        int wordCnt = maxByte - minByte;

                        //Little endian
                        if (endian == 0)
                        {
                            // Little endian counts upward from the block start. In a block
                            // starting at byte 4, an item at offset 0 with length 12 puts its bits
                            // 0 to 7 in byte 4 and its bits 8 to 11 in byte 5, bits 0 to 3.
                            curByteAddr = baseByte + ((bitInByte + i) / 8);
                        }
                        //Big endian
                        if (endian == 1)
                        {
                            // Big endian counts downward from the last data byte. With minByte 6,
                            // the same 12-bit item lands in byte 6 and then in byte 5, bits 0 to
                            // 3.
                            curByteAddr = minByte - (offset / 8) - ((bitInByte + i) / 8);
                        }
                        //LE starts MSB
                        if (endian == 2)
                        {
                            // LE starts MSB places data like little endian but shifted up by the
                            // padding, so the data ends at maxByte. With wordCnt 1 the example
                            // item occupies bytes 5 and 6.
                            curByteAddr = baseByte + ((bitInByte + i) / 8) + wordCnt;
                        }
                        //Byte swap
                        if (endian == 3)
                        {
                            // Byte swap first places items exactly as big endian does; ByteSwap
                            // then exchanges each pair of bytes. An Endian value outside 0 to 3
                            // matches no branch and leaves curByteAddr at 0, which lies below
                            // every port block in the non-Modbus layouts, so such items stay
                            // Reserve.
                            curByteAddr = minByte - (offset / 8) - ((bitInByte + i) / 8);
                        }

                        // Addresses outside the block, such as bits of an item that runs past the
                        // reserved words, find no entry and are dropped.
                        var selected = allNullEntries.FirstOrDefault(e => e.ByteAddr == curByteAddr && e.BitAddr == curBitAddr);
                        if (selected != null)
                        {
                            // 1ビットずつ同じName, 同じType, BitOffset, BitLength (合計長)
                            selected.Comment = "Port" + portNumber + "_" + name;
                            // Each bit row of an item repeats the item's name, type, starting
                            // offset and full length, not values for that single bit.
                            selected.Type = dataType;
                            selected.BitOffset = offset;
                            selected.BitLength = length;
                        }
                    }
                }
                // Runs once per port, after all items are placed, over the whole block from
                // startByte to maxByte.
                if (endian == 3)
                {
                    allNullEntries = ByteSwap(allNullEntries, startByte, maxByte, inOut);
                }
            }
            else
            {
                // The counter and frequency modes have no item list and only describe input data.
                // For direction 2 their block stays all Reserve.
                if (devType == IOL_Master.DeviceType.ABZ)
                {
                    if (inout == 1)
                    {
                        string name = string.Empty;
                        int length = 0;

                        // These modes use 10 input bytes, so the last data byte is startByte + 9.
                        // This replaces the value derived from pdSize, which the export also set
                        // to 10 for these types.
                        currentMinByte = startByte + 10 - 1;

                        // PDcount walks the 10 data bytes, and selectByte applies the same four
                        // endian rules as the IO-Link case, per whole byte. With startByte 4 and 5
                        // configured words (maxByte 13), little endian uses bytes 4 to 13, and big
                        // endian and byte swap use 13 down to 4. LE starts MSB adds maxByte -
                        // currentMinByte, which is 0 here.
                        for (int PDcount = 0; PDcount < 10; PDcount++)
                        {
                            int selectByte = 0;
                            int wordCnt = maxByte - currentMinByte;
                            //Little endian
                            if (endian == 0)
                            {
                                selectByte = (startByte + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectByte = currentMinByte - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectByte = startByte + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectByte = currentMinByte - PDcount;
                            }

                            // Data bytes 0 and 1 hold the counter value, 2 to 5 the rotation speed
                            // and 6 to 9 the frequency. In little endian the counter occupies
                            // bytes 4 and 5 of the example block.
                            name = PDcount switch
                            {
                                0 or 1 => "ABZ - CounterValue",
                                2 or 3 or 4 or 5 => "ABZ - Rotation Speed",
                                6 or 7 or 8 or 9 => "ABZ - Frequency",
                                _ => ""
                            };
                            // Length records each field's bit width: 16 for the counter and 32 for
                            // the other two fields. BitOffset is not set for these rows.
                            length = PDcount switch
                            {
                                0 or 1 => 16,
                                2 or 3 or 4 or 5 => 32,
                                6 or 7 or 8 or 9 => 32,
                                _ => 0
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            for (int cycleBit = 0; cycleBit < 8; cycleBit++)
                            {
                                // All eight bits of the chosen byte get the same label. With fewer
                                // than 5 configured words, some of the ten bytes fall outside the
                                // block, find no entry and are skipped.
                                var selected = allNullEntries.FirstOrDefault(e => e.ByteAddr == selectByte && e.BitAddr == cycleBit);
                                if (selected != null)
                                {
                                    selected.Comment = "Port" + portNumber + "_" + name;
                                    selected.Type = "Integer";
                                    selected.BitLength = length;
                                }
                            }
                        }
                        // As for IO-Link devices, the pair exchange follows the big-endian style
                        // placement.
                        if (endian == 3)
                        {
                            allNullEntries = ByteSwap(allNullEntries, startByte, maxByte, inOut);
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.AB)
                {
                    // AB differs from ABZ only in its fields: bytes 0 to 5 hold a 48-bit counter
                    // value and bytes 6 to 9 a 32-bit frequency.
                    if (inout == 1)
                    {
                        string name = string.Empty;
                        int length = 0;

                        currentMinByte = startByte + 10 - 1;

                        for (int PDcount = 0; PDcount < 10; PDcount++)
                        {
                            int selectByte = 0;
                            int wordCnt = maxByte - currentMinByte;
                            //Little endian
                            if (endian == 0)
                            {
                                selectByte = (startByte + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectByte = currentMinByte - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectByte = startByte + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectByte = currentMinByte - PDcount;
                            }

                            // PDcount 0 to 5 map to the counter and 6 to 9 to the frequency; the
                            // lengths below follow the same split.
                            name = PDcount switch
                            {
                                0 or 1 or 2 or 3 or 4 or 5 => "AB - CounterValue",
                                6 or 7 or 8 or 9 => "AB - Frequency",
                                _ => ""
                            };
                            length = PDcount switch
                            {
                                0 or 1 or 2 or 3 or 4 or 5 => 48,
                                6 or 7 or 8 or 9 => 32,
                                _ => 0
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            for (int cycleBit = 0; cycleBit < 8; cycleBit++)
                            {
                                var selected = allNullEntries.FirstOrDefault(e => e.ByteAddr == selectByte && e.BitAddr == cycleBit);
                                if (selected != null)
                                {
                                    selected.Comment = "Port" + portNumber + "_" + name;
                                    selected.Type = "Integer";
                                    selected.BitLength = length;
                                }
                            }
                        }
                        if (endian == 3)
                        {
                            allNullEntries = ByteSwap(allNullEntries, startByte, maxByte, inOut);
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.SINGLE)
                {
                    // SINGLE uses the same 10-byte split and lengths as AB, with its own label
                    // prefix.
                    if (inout == 1)
                    {
                        string name = string.Empty;
                        int length = 0;

                        currentMinByte = startByte + 10 - 1;

                        for (int PDcount = 0; PDcount < 10; PDcount++)
                        {
                            int selectByte = 0;
                            int wordCnt = maxByte - currentMinByte;
                            //Little endian
                            if (endian == 0)
                            {
                                selectByte = (startByte + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectByte = currentMinByte - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectByte = startByte + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectByte = currentMinByte - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 or 2 or 3 or 4 or 5 => "SINGLE - CounterValue",
                                6 or 7 or 8 or 9 => "SINGLE - Frequency",
                                _ => ""
                            };
                            length = PDcount switch
                            {
                                0 or 1 or 2 or 3 or 4 or 5 => 48,
                                6 or 7 or 8 or 9 => 32,
                                _ => 0
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            for (int cycleBit = 0; cycleBit < 8; cycleBit++)
                            {
                                var selected = allNullEntries.FirstOrDefault(e => e.ByteAddr == selectByte && e.BitAddr == cycleBit);
                                if (selected != null)
                                {
                                    selected.Comment = "Port" + portNumber + "_" + name;
                                    selected.Type = "Integer";
                                    selected.BitLength = length;
                                }
                            }
                        }
                        if (endian == 3)
                        {
                            allNullEntries = ByteSwap(allNullEntries, startByte, maxByte, inOut);
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.FREQ)
                {
                    // FREQ has one 32-bit value in 4 bytes, so the last data byte is startByte + 3
                    // and only four bytes are labelled. The endian rules are the same as above.
                    if (inout == 1)
                    {
                        string name = string.Empty;
                        int length = 0;

                        currentMinByte = startByte + 4 - 1;

                        for (int PDcount = 0; PDcount < 4; PDcount++)
                        {
                            int selectByte = 0;
                            // With 2 configured words the padding is 0. With 3 words maxByte moves
                            // two bytes further, so LE starts MSB shifts the value up by two
                            // bytes.
                            int wordCnt = maxByte - currentMinByte;
                            //Little endian
                            if (endian == 0)
                            {
                                selectByte = (startByte + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectByte = currentMinByte - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectByte = startByte + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectByte = currentMinByte - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 or 2 or 3 => "FREQ - Frequency Measurement Value",
                                _ => ""
                            };
                            length = PDcount switch
                            {
                                0 or 1 or 2 or 3 => 32,
                                _ => 0
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            for (int cycleBit = 0; cycleBit < 8; cycleBit++)
                            {
                                var selected = allNullEntries.FirstOrDefault(e => e.ByteAddr == selectByte && e.BitAddr == cycleBit);
                                if (selected != null)
                                {
                                    selected.Comment = "Port" + portNumber + "_" + name;
                                    selected.Type = "Integer";
                                    selected.BitLength = length;
                                }
                            }
                        }
                        if (endian == 3)
                        {
                            allNullEntries = ByteSwap(allNullEntries, startByte, maxByte, inOut);
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.HIFREQ)
                {
                    // HIFREQ is laid out exactly like FREQ, under a different label.
                    if (inout == 1)
                    {
                        string name = string.Empty;
                        int length = 0;

                        currentMinByte = startByte + 4 - 1;

                        for (int PDcount = 0; PDcount < 4; PDcount++)
                        {
                            int selectByte = 0;
                            int wordCnt = maxByte - currentMinByte;
                            //Little endian
                            if (endian == 0)
                            {
                                selectByte = (startByte + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectByte = currentMinByte - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectByte = startByte + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectByte = currentMinByte - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 or 2 or 3 => "HIFREQ - Frequency Measurement Value",
                                _ => ""
                            };
                            length = PDcount switch
                            {
                                0 or 1 or 2 or 3 => 32,
                                _ => 0
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            for (int cycleBit = 0; cycleBit < 8; cycleBit++)
                            {
                                var selected = allNullEntries.FirstOrDefault(e => e.ByteAddr == selectByte && e.BitAddr == cycleBit);
                                if (selected != null)
                                {
                                    selected.Comment = "Port" + portNumber + "_" + name;
                                    selected.Type = "Integer";
                                    selected.BitLength = length;
                                }
                            }
                        }
                        if (endian == 3)
                        {
                            allNullEntries = ByteSwap(allNullEntries, startByte, maxByte, inOut);
                        }
                    }
                }
            }
            // IO_Link_Device_None and any type not listed above return the all-Reserve block
            // unchanged.
            return allNullEntries;
        }
        #endregion

        #region WordCreate 汎用メソッド
        /// <summary>
        /// Wordフォーマットデータ作成用メソッド
        /// </summary>
        /// <param name="portSettings">portSettings</param>
        /// <param name="currentWordAddr">current_WordAddr</param>
        /// <param name="inout">1:In/2:Out</param>
        /// <param name="modbus">ModbusTCPの場合true</param>
        /// <returns></returns>
        private List<CsvEntryWord> CreateWordPdData(PortSettings portSettings, int currentWordAddr, int inout, bool modbus)
        {
            // Word-view counterpart of CreateBitPdData: one CsvEntryWord per reserved 16-bit word,
            // all Reserve at first, then labels for the words that hold data. Items are mapped to
            // words by BitOffset / 16 rather than bit by bit. The byte-swap setting uses
            // big-endian word order with no swap step, because exchanging the two bytes of a word
            // does not change which word they belong to.
            string inOut = string.Empty;
            int wordCount = 0;
            int pdSize = 0;
            List<ProcessData>? pdList = new List<ProcessData>();
            string portNumber = portSettings.Portstring;
            int endian = 0;
            // As in the bit view, the Modbus layout ignores the port's endian setting.
            if (!modbus)
            {
                endian = portSettings.Endian;
            }
            IOL_Master.DeviceType devType = portSettings.DevType;

            int startWord = 0;
            int maxWord = 0;
            int currentMinWrod = 0;

            if (inout == 1)
            {
                inOut = "In";
                pdSize = portSettings.PdInSize;
                // The word count comes from the PD size rounded up (Modbus) or from the configured
                // count, as in the bit view.
                pdList = portSettings.PdInList;
                //ModbusTCPの場合はwordCountにpdSizeを割った数を指定
                wordCount = modbus ? CustomDivide(pdSize, 2) : portSettings.PdInputWordCount;
            }
            else if (inout == 2)
            {
                inOut = "Out";
                pdSize = portSettings.PdOutSize;
                pdList = portSettings.PdOutList;
                //ModbusTCPの場合はwordCountにpdSizeを割った数を指定
                wordCount = modbus ? CustomDivide(pdSize, 2) : portSettings.PdOutputWordCount;
            }

            // startWord is the first word of the block, maxWord the last reserved word, and
            // currentMinWrod the last word covered by data. With currentWordAddr 1, 4 configured
            // words and PdInSize 3, these are 2, 5 and 3.
            startWord = currentWordAddr + 1;
            maxWord = startWord + wordCount - 1;
            currentMinWrod = startWord + CustomDivide(pdSize, 2) - 1;

            //まず全部要領を埋める
            List<CsvEntryWord> allNullEntries = new List<CsvEntryWord>();

            // One row per reserved word, so unused words still appear as Reserve.
            for (int i = startWord; i <= maxWord; i++)
            {
                allNullEntries.Add(new CsvEntryWord
                {
                    InOut = inOut,
                    WordAddr = i,
                    Comment = "Reserve"
                });
            }

            if (devType == IOL_Master.DeviceType.IO_Link_Device)
            {
                if (pdList == null)
                {
                    // A missing item list leaves all words Reserve.
                    return allNullEntries;
                }

                // BitOffsetで昇順にソート
                var sortedPdList = pdList.OrderBy(pd => pd.BitOffset).ToList();
                // Remembers the last word labelled by a single-word item; -1 never equals a real
                // word address, so the first item always labels its word.
                int cycleWordAddr = -1;
                foreach (var param in sortedPdList)
                {
                    int offset = param.BitOffset;
                    int length = param.BitLength > 0 ? param.BitLength : 1; // 0ビットはPDなしだが一応対策
                    // listOffset is the word where the item starts, and listLength is how many
                    // words it spans, rounded up. Offset 16 with length 32 gives word 1 spanning 2
                    // words; offset 3 with length 4 gives word 0 and one word.
                    int listOffset = offset / 16;
                    int listLength = CustomDivide(length, 16);
                    string name = param.Name;

                    int curWordAddr = 0;
                    //Little endian
                    if (endian == 0)
                    {
                        // Little endian counts from the block start. In the example block
                        // (startWord 2), word offset 1 is word 3.
                        curWordAddr = startWord + listOffset;
                    }
                    //Big endian
                    if (endian == 1)
                    {
                        // Big endian counts down from the last data word. With currentMinWrod 3,
                        // word offset 0 is word 3 and offset 1 is word 2.
                        curWordAddr = currentMinWrod - listOffset;
                    }
                    //LE starts MSB
                    if (endian == 2)
                    {
                        // Shifted by the padding words: with maxWord 5 and currentMinWrod 3 the
                        // padding is 2, so word offset 0 becomes word 4.
                        int wordCnt = maxWord - currentMinWrod;
                        curWordAddr = startWord + listOffset + wordCnt;
                    }
                    //Byte swap
                    if (endian == 3)
                    {
                        // Same word as big endian; the byte exchange done in the bit view has no
                        // effect at word level.
                        curWordAddr = currentMinWrod - listOffset;
                    }

                    // Once a single-word item has labelled a word, later single-word items for
                    // that word are skipped. Among bit fields sharing a word, the lowest BitOffset
                    // therefore names the row unless a multi-word item overwrites it.
                    if (listLength == 1)
                    {
                        if (cycleWordAddr != curWordAddr)
                        {
                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == curWordAddr);
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                                selected.WordOffset = listOffset;
                                selected.BitLength = length;
                            }
                            cycleWordAddr = curWordAddr;
                        }
                    }
                    else
                    {
                        // Multi-word items label each of their words upward from curWordAddr,
                        // overwriting earlier labels without updating cycleWordAddr. In the
                        // little-endian example, offset 16 with length 32 labels words 3 and 4.
                        for (int i = 0; i < listLength; i++)
                        {
                            int selectWordAddr = curWordAddr + i;

                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == selectWordAddr);
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                                selected.WordOffset = listOffset;
                                // WordOffset stores the item's starting word within the port
                                // block, not the row's own position, and BitLength stores the
                                // item's full length.
                                selected.BitLength = length;
                            }
                        }
                    }
                }
            }
            else
            {
                // The counter and frequency modes again label only input words; their output words
                // stay Reserve.
                if (devType == IOL_Master.DeviceType.ABZ)
                {
                    if (inout == 1)
                    {
                        string name = string.Empty;

                        // ABZ takes 5 words (its 10 bytes), so the last data word is startWord +
                        // 4.
                        currentMinWrod = startWord + 5 - 1;

                        // With startWord 2 and 5 configured words, little endian gives words 2 to
                        // 6, and big endian and byte swap give 6 down to 2. LE starts MSB adds the
                        // padding maxWord - currentMinWrod, which is 0 here.
                        for (int PDcount = 0; PDcount < 5; PDcount++)
                        {
                            int selectWord = 0;
                            int wordCnt = maxWord - currentMinWrod;
                            //Little endian
                            if (endian == 0)
                            {
                                selectWord = (startWord + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectWord = startWord + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }

                            // Word 0 is the counter, words 1 and 2 the rotation speed, and words 3
                            // and 4 the frequency, matching the byte split in the bit view.
                            name = PDcount switch
                            {
                                0 => "ABZ - CounterValue",
                                1 or 2 => "ABZ - Rotation Speed",
                                3 or 4 => "ABZ - Frequency",
                                _ => ""
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == selectWord);
                            // Only Comment is set, so WordOffset and BitLength keep their defaults
                            // for these rows. A word beyond maxWord has no entry and is skipped.
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                            }
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.AB)
                {
                    // AB uses words 0 to 2 for the 48-bit counter and words 3 and 4 for the
                    // frequency.
                    if (inout == 1)
                    {
                        string name = string.Empty;

                        currentMinWrod = startWord + 5 - 1;

                        for (int PDcount = 0; PDcount < 5; PDcount++)
                        {
                            int selectWord = 0;
                            int wordCnt = maxWord - currentMinWrod;
                            //Little endian
                            if (endian == 0)
                            {
                                selectWord = (startWord + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectWord = startWord + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 or 2 => "AB - CounterValue",
                                3 or 4 => "AB - Frequency",
                                _ => ""
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == selectWord);
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                            }
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.SINGLE)
                {
                    // SINGLE has the same word split as AB, under its own label.
                    if (inout == 1)
                    {
                        string name = string.Empty;

                        currentMinWrod = startWord + 5 - 1;

                        for (int PDcount = 0; PDcount < 5; PDcount++)
                        {
                            int selectWord = 0;
                            int wordCnt = maxWord - currentMinWrod;
                            //Little endian
                            if (endian == 0)
                            {
                                selectWord = (startWord + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectWord = startWord + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 or 2 => "SINGLE - CounterValue",
                                3 or 4 => "SINGLE - Frequency",
                                _ => ""
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == selectWord);
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                            }
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.FREQ)
                {
                    // FREQ spans 2 words, so the last data word is startWord + 1.
                    if (inout == 1)
                    {
                        string name = string.Empty;

                        currentMinWrod = startWord + 2 - 1;

                        for (int PDcount = 0; PDcount < 2; PDcount++)
                        {
                            int selectWord = 0;
                            int wordCnt = maxWord - currentMinWrod;
                            //Little endian
                            if (endian == 0)
                            {
                                selectWord = (startWord + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectWord = startWord + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 => "FREQ - Frequency Measurement Value",
                                _ => ""
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == selectWord);
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                            }
                        }
                    }
                }
                else if (devType == IOL_Master.DeviceType.HIFREQ)
                {
                    // HIFREQ follows FREQ's layout under its own label.
                    if (inout == 1)
                    {
                        string name = string.Empty;

                        currentMinWrod = startWord + 2 - 1;

                        for (int PDcount = 0; PDcount < 2; PDcount++)
                        {
                            int selectWord = 0;
                            int wordCnt = maxWord - currentMinWrod;
                            //Little endian
                            if (endian == 0)
                            {
                                selectWord = (startWord + PDcount);
                            }
                            //Big endian
                            if (endian == 1)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }
                            //LE starts MSB
                            if (endian == 2)
                            {
                                selectWord = startWord + PDcount + wordCnt;
                            }
                            //Byte swap
                            if (endian == 3)
                            {
                                selectWord = currentMinWrod - PDcount;
                            }

                            name = PDcount switch
                            {
                                0 or 1 => "HIFREQ - Frequency Measurement Value",
                                _ => ""
                            };

                            //設定されているPDの数のビットは"PortX_ABZ-CounterValue"などを記載
                            var selected = allNullEntries.FirstOrDefault(e => e.WordAddr == selectWord);
                            if (selected != null)
                            {
                                selected.Comment = "Port" + portNumber + "_" + name;
                            }
                        }
                    }
                }
            }
            // Other device types, including IO_Link_Device_None, return the all-Reserve rows.
            return allNullEntries;
        }
        #endregion

        #region ByteSwap (Bitフォーマット Byte swap整形用)
        /// <summary>
        /// ByteSwap(bitフォーマット用)
        /// </summary>
        /// <param name="entries"></param>
        /// <param name="startByte"></param>
        /// <param name="maxByte"></param>
        /// <param name="inOut"></param>
        /// <returns></returns>
        private List<CsvEntry> ByteSwap(List<CsvEntry> entries, int startByte, int maxByte, string inOut)
        {
            // 入れ替え後のデータ格納用
            List<CsvEntry> newEntries = new List<CsvEntry>();

            // まず範囲内の全ビットにReserveで埋める
            for (int i = startByte; i <= maxByte; i++)
            {
                // Builds a fresh block of Reserve rows with the same addresses as the input, 8
                // rows per byte. Only the content fields are copied in afterwards, so each row
                // keeps the ByteAddr and BitAddr of its new position.
                for (int j = 0; j < 8; j++)
                {
                    newEntries.Add(new CsvEntry
                    {
                        InOut = inOut,
                        ByteAddr = i,
                        BitAddr = j,
                        Comment = "Reserve"
                    });
                }
            }

            // 2バイト(16ビット)ずつまとめて書き換える
            int count = (maxByte - startByte + 1);  // 今回書き換える総バイト数

            // count is the block length in bytes; CreateBitPdData always passes a block of 2 ×
            // word count bytes. Bytes are taken in pairs i and i + 1, and input entries are read
            // by position from i × 8 onward. This requires the input list in byte-then-bit order
            // starting at startByte, as CreateBitPdData builds it.
            for (int i = 0; i < count; i = i + 2)
            {
                // i とi+1 のバイトに該当するエントリをそれぞれ取得
                var firstBlock = entries.Skip(i * 8).Take(8).ToList();
                var secondBlock = (i + 1 < count)
                    ? entries.Skip((i + 1) * 8).Take(8).ToList()
                    : null;

                if (secondBlock != null)
                {
                    // iバイト目はi+1バイトの内容を入れる (逆順)
                    for (int bitIndex = 0; bitIndex < 8; bitIndex++)
                    {
                        // Copies byte i + 1's eight rows into byte i, bit for bit. With bytes 4 to
                        // 7, byte 4 receives old byte 5, byte 5 old byte 4, byte 6 old byte 7 and
                        // byte 7 old byte 6. Take a 16-bit item at offset 0 in a 4-byte block: the
                        // big-endian placement puts bits 0 to 7 in byte 7 and bits 8 to 15 in byte
                        // 6, and after the swap they sit in bytes 6 and 7.
                        newEntries[(i * 8) + bitIndex].InOut = secondBlock[bitIndex].InOut;
                        newEntries[(i * 8) + bitIndex].Comment = secondBlock[bitIndex].Comment;
                        newEntries[(i * 8) + bitIndex].Type = secondBlock[bitIndex].Type;
                        newEntries[(i * 8) + bitIndex].BitOffset = secondBlock[bitIndex].BitOffset;
                        newEntries[(i * 8) + bitIndex].BitLength = secondBlock[bitIndex].BitLength;
                    }
                    // i+1 バイト目はiの内容を入れる
                    for (int bitIndex = 0; bitIndex < 8; bitIndex++)
                    {
                        // The mirror copy, old byte i into byte i + 1, completes the exchange.
                        // Reading from the untouched input list lets both directions be copied
                        // without a temporary buffer.
                        newEntries[((i + 1) * 8) + bitIndex].InOut = firstBlock[bitIndex].InOut;
                        newEntries[((i + 1) * 8) + bitIndex].Comment = firstBlock[bitIndex].Comment;
                        newEntries[((i + 1) * 8) + bitIndex].Type = firstBlock[bitIndex].Type;
                        newEntries[((i + 1) * 8) + bitIndex].BitOffset = firstBlock[bitIndex].BitOffset;
                        newEntries[((i + 1) * 8) + bitIndex].BitLength = firstBlock[bitIndex].BitLength;
                    }
                }
                else
                {
                    // 最後の半端なブロックがあった場合
                    for (int bitIndex = 0; bitIndex < 8; bitIndex++)
                    {
                        newEntries[((i + 1) * 8) + bitIndex].InOut = firstBlock[bitIndex].InOut;
                        newEntries[((i + 1) * 8) + bitIndex].Comment = firstBlock[bitIndex].Comment;
                        newEntries[((i + 1) * 8) + bitIndex].Type = firstBlock[bitIndex].Type;
                        newEntries[((i + 1) * 8) + bitIndex].BitOffset = firstBlock[bitIndex].BitOffset;
                        newEntries[((i + 1) * 8) + bitIndex].BitLength = firstBlock[bitIndex].BitLength;
                    }
                }
            }
            // The caller replaces its list with this one. The input list and its objects are only
            // read, never modified.
            return newEntries;
        }
        #endregion

        /// <summary>
        /// CustomDivide
        /// </summary>
        /// <param name="numerator">割られる数</param>
        /// <param name="denominator">割る数</param>
        /// <returns></returns>
        private int CustomDivide(int numerator, int denominator)
        {
            // Integer division rounded up, done in double and truncated after Math.Ceiling: 3 / 2
            // gives 2, 4 / 2 gives 2, and 0 / 2 gives 0. The callers only pass 2 (bytes to words)
            // and 16 (bits to words).
            return (int)Math.Ceiling((double)numerator / denominator);
        }

        /// <summary>
        /// GetComment
        /// </summary>
        /// <param name="network">network</param>
        /// <param name="no">no</param>
        /// <returns></returns>
        private string GetComment(string network, int no)
        {
            // キーを作る (例: "EtherNet/IP_0_English" など)
            string key = network + "_" + no + "_" + _language.ToString();

            // The number is formatted without padding, so 00 and 0 both produce "_0_". With
            // English selected, network Ethernet&Modbus/TCP and number 114 build the key
            // Ethernet&Modbus/TCP_114_English.
            if (!_comments.TryGetValue(key, out var comment))
            {
                // A missing key does not throw. The row gets this visible placeholder containing
                // the key, so a wrong number or network prefix shows up in the CSV instead of
                // stopping the export.
                return $"Comment not found for {key}";
            }

            return comment;
        }
    }
}
