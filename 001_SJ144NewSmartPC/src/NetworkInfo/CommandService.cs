/*
 * Builds device command frames as byte arrays by forwarding every request to the ICommandInfo
 * given at construction. The class adds no logic of its own, so the returned bytes come entirely
 * from that object, and so does any handling of port numbers, targets, sizes or payloads. Getters
 * take at most a port, index, target or size selector, and setters also take the payload to embed.
 * SetProtocolType forwards to the same instance, so any protocol-dependent choice that instance
 * makes applies to commands built after that call.
 */
namespace NetworkInfo
{
    public class CommandService
    {
        /// <summary>
        /// The single builder that every method in this class delegates to. Because the field is
        /// readonly, the same instance serves the whole lifetime of this object, so protocol state
        /// set through SetProtocolType stays in effect for every later call.
        /// </summary>
        private readonly ICommandInfo _commandInfo;

        public CommandService(ICommandInfo commandInfo)
        {
            // There is no null check here. A null argument is stored as is and only surfaces as a
            // NullReferenceException on the first builder call, not at construction.
            _commandInfo = commandInfo;
        }

        #region 基本情報
        /// <summary>
        /// 本体初期設定取得 コマンド作成
        /// </summary>
        public byte[] GetInitializeMasterSettingCommand()
        {
            // Returns the builder's array unchanged. This class does not inspect the array or make
            // any copy of its own, so the caller gets exactly what ICommandInfo produced.
            return _commandInfo.GetInitializeMasterSettingCommand();
        }

        /// <summary>
        /// 本体初期設定設定 コマンド作成
        /// </summary>
        /// <returns></returns>
        public byte[] SetInitializeMasterSettingCommand(byte[] data)
        {
            // The payload is handed through untouched. Its length, null-ness and content are
            // checked, if at all, only by the ICommandInfo implementation, so a wrong-sized array
            // reaches the builder as is.
            return _commandInfo.SetInitializeMasterSettingCommand(data);
        }

        /// <summary>
        /// ネットワーク最終機番取得 コマンド作成
        /// </summary>
        public byte[] GetNetworkTypeCommand()
        {
            return _commandInfo.GetNetworkTypeCommand();
        }

        /// <summary>
        /// ネットワーク最終機番設定 コマンド作成
        /// </summary>
        public byte[] SetNetworkTypeCommand(byte[] data)
        {
            // Read/write pairs such as this one and GetNetworkTypeCommand map one-to-one onto
            // same-named ICommandInfo members. The setter differs only in carrying the caller's
            // bytes.
            return _commandInfo.SetNetworkTypeCommand(data);
        }

        /// <summary>
        /// ネットワーク機番取得 コマンド作成
        /// </summary>
        public byte[] GetNetworkNumberCommand()
        {
            return _commandInfo.GetNetworkNumberCommand();
        }

        /// <summary>
        /// ネットワーク機番設定 コマンド作成
        /// </summary>
        public byte[] SetNetworkNumberCommand(byte[] data)
        {
            // The number to write travels inside data, not as a separate argument, so encoding it
            // into bytes is the caller's job before this call.
            return _commandInfo.SetNetworkNumberCommand(data);
        }

        /// <summary>
        /// 表示輝度設定取得 コマンド作成
        /// </summary>
        public byte[] GetDisplayBrightnessCommand()
        {
            return _commandInfo.GetDisplayBrightnessCommand();
        }

        /// <summary>
        /// 表示輝度設定設定 コマンド作成
        /// </summary>
        public byte[] SetDisplayBrightnessCommand(byte[] data)
        {
            // Brightness, language and time difference below follow the same pattern: a
            // parameterless getter and a setter taking only a payload. None of them selects a
            // port.
            return _commandInfo.SetDisplayBrightnessCommand(data);
        }

        /// <summary>
        /// 表示言語設定取得 コマンド作成
        /// </summary>
        public byte[] GetLanguageCommand()
        {
            return _commandInfo.GetLanguageCommand();
        }

        /// <summary>
        /// 表示言語設定設定 コマンド作成
        /// </summary>
        public byte[] SetLanguageCommand(byte[] data)
        {
            return _commandInfo.SetLanguageCommand(data);
        }

        /// <summary>
        /// 時刻差分設定取得 コマンド作成
        /// </summary>
        public byte[] GetTimeDifferenceCommand()
        {
            return _commandInfo.GetTimeDifferenceCommand();
        }

        /// <summary>
        /// 時刻差分設定設定 コマンド作成
        /// </summary>
        public byte[] SetTimeDifferenceCommand(byte[] data)
        {
            return _commandInfo.SetTimeDifferenceCommand(data);
        }

        /// <summary>
        /// 機器タグ取得 コマンド作成
        /// </summary>
        public byte[] GetMasterTagNameCommand()
        {
            return _commandInfo.GetMasterTagNameCommand();
        }

        /// <summary>
        /// 機器タグ設定 コマンド作成
        /// </summary>
        public byte[] SetMasterTagNameCommand(byte[] data)
        {
            // The tag name is passed as raw bytes. Any text encoding or length limit is applied
            // before this call or inside the builder, not here.
            return _commandInfo.SetMasterTagNameCommand(data);
        }

        // IO-Link診断情報モード設定用のコマンドを作る関数を定義する

        /// <summary>
        /// IO-Link診断情報モード取得 コマンド作成
        /// </summary>
        public byte[] GetAllocationChangeCommand()
        {
            // This getter forwards to GetIOAllocationChangeCommand, whose name carries an IO
            // prefix that this method lacks. The setter below uses the same name on both sides, so
            // a search by this method's name will not find the interface member.
            return _commandInfo.GetIOAllocationChangeCommand();
        }

        /// <summary>
        /// IO-Link診断情報モード設定 コマンド作成
        /// </summary>
        public byte[] SetIOAllocationChangeCommand(byte[] data)
        {
            return _commandInfo.SetIOAllocationChangeCommand(data);
        }

        /// <summary>
        /// From here on, many commands take an int portno selector. It is passed through without
        /// range checks, so how a negative or too-large port is treated depends on the builder.
        /// </summary>
        public byte[] GetIOAllocationSettingCommand(int portno)
        {
            return _commandInfo.GetIOAllocationSettingCommand(portno);
        }

        public byte[] SetIOAllocationSettingCommand(int portno, byte[] data)
        {
            // Per-port setters take the port first and the payload second, the same argument order
            // the builder expects.
            return _commandInfo.SetIOAllocationSettingCommand(portno, data);
        }

        public byte[] GetInputFilterTimeCommand(int portno)
        {
            return _commandInfo.GetInputFilterTimeCommand(portno);
        }

        /// <summary>
        /// Input filter time and the input keep time below are per-port pairs. Each port has to be
        /// read or written with its own call, because no method here covers several ports at once.
        /// </summary>
        public byte[] SetInputFilterTimeCommand(int portno, byte[] data)
        {
            return _commandInfo.SetInputFilterTimeCommand(portno, data);
        }

        public byte[] GetInputKeepTimeCommand(int portno)
        {
            return _commandInfo.GetInputKeepTimeCommand(portno);
        }

        public byte[] SetInputKeepTimeCommand(int portno, byte[] data)
        {
            return _commandInfo.SetInputKeepTimeCommand(portno, data);
        }

        public byte[] GetIOLinkNetworkErrorCommand(int portno)
        {
            return _commandInfo.GetIOLinkNetworkErrorCommand(portno);
        }

        public byte[] SetIOLinkNetworkErrorCommand(int portno, byte[] data)
        {
            return _commandInfo.SetIOLinkNetworkErrorCommand(portno, data);
        }

        /// <summary>
        /// UC2DirectOutChannel and EncoderSelect are unit-level commands with no port argument,
        /// unlike the per-port commands around them.
        /// </summary>
        public byte[] GetUC2DirectOutChannelCommand()
        {
            return _commandInfo.GetUC2DirectOutChannelCommand();
        }

        public byte[] SetUC2DirectOutChannelCommand(byte[] data)
        {
            return _commandInfo.SetUC2DirectOutChannelCommand(data);
        }

        public byte[] GetEncoderSelectCommand()
        {
            return _commandInfo.GetEncoderSelectCommand();
        }

        public byte[] SetEncoderSelectCommand(byte[] data)
        {
            return _commandInfo.SetEncoderSelectCommand(data);
        }

        /// <summary>
        /// ProcessInputDataBit, SourceInputChannel, IOSync, DeviceID and DeviceVerification below
        /// all follow the per-port get/set shape, each with an int portno.
        /// </summary>
        public byte[] GetProcessInputDataBitCommand(int portno)
        {
            return _commandInfo.GetProcessInputDataBitCommand(portno);
        }

        public byte[] SetProcessInputDataBitCommand(int portno, byte[] data)
        {
            return _commandInfo.SetProcessInputDataBitCommand(portno, data);
        }

        public byte[] GetSourceInputChannelCommand(int portno)
        {
            return _commandInfo.GetSourceInputChannelCommand(portno);
        }

        public byte[] SetSourceInputChannelCommand(int portno, byte[] data)
        {
            return _commandInfo.SetSourceInputChannelCommand(portno, data);
        }

        public byte[] GetIOSyncCommand(int portno)
        {
            return _commandInfo.GetIOSyncCommand(portno);
        }

        public byte[] SetIOSyncCommand(int portno, byte[] data)
        {
            return _commandInfo.SetIOSyncCommand(portno, data);
        }

        public byte[] GetDeviceIDCommand(int portno)
        {
            return _commandInfo.GetDeviceIDCommand(portno);
        }

        public byte[] SetDeviceIDCommand(int portno, byte[] data)
        {
            return _commandInfo.SetDeviceIDCommand(portno, data);
        }

        public byte[] GetDeviceVerificationCommand(int portno)
        {
            return _commandInfo.GetDeviceVerificationCommand(portno);
        }

        public byte[] SetDeviceVerificationCommand(int portno, byte[] data)
        {
            return _commandInfo.SetDeviceVerificationCommand(portno, data);
        }

        /// <summary>
        /// AutoStrage is spelled this way on both sides, so the method and the interface member
        /// must be renamed together.
        /// </summary>
        public byte[] GetAutoStrageCommand(int portno)
        {
            return _commandInfo.GetAutoStrageCommand(portno);
        }

        public byte[] SetAutoStrageCommand(int portno, byte[] data)
        {
            return _commandInfo.SetAutoStrageCommand(portno, data);
        }

        public byte[] GetManualBackupCommand(int portno)
        {
            return _commandInfo.GetManualBackupCommand(portno);
        }

        public byte[] SetManualBackupCommand(int portno, byte[] data)
        {
            // Forwards to the builder member SeManualBackupCommand, whose name differs from this
            // method's. A search for SetManualBackupCommand on the interface would miss this
            // mapping.
            return _commandInfo.SeManualBackupCommand(portno, data);
        }

        public byte[] GetIODDDataFirstCommand(int portno)
        {
            return _commandInfo.GetIODDDataFirstCommand(portno);
        }

        public byte[] SetIODDDataFirstCommand(int portno, byte[] data)
        {
            return _commandInfo.SetIODDDataFirstCommand(portno, data);
        }

        /// <summary>
        /// Input and output word counts are separate commands. Each takes its own port number and
        /// payload, so setting both directions for one port takes two calls.
        /// </summary>
        public byte[] GetProcessInputDataWordNumCommand(int portno)
        {
            return _commandInfo.GetProcessInputDataWordNumCommand(portno);
        }

        public byte[] SetProcessInputDataWordNumCommand(int portno, byte[] data)
        {
            return _commandInfo.SetProcessInputDataWordNumCommand(portno, data);
        }

        public byte[] GetProcessOutputDataWordNumCommand(int portno)
        {
            return _commandInfo.GetProcessOutputDataWordNumCommand(portno);
        }

        public byte[] SetProcessOutputDataWordNumCommand(int portno, byte[] data)
        {
            return _commandInfo.SetProcessOutputDataWordNumCommand(portno, data);
        }

        /// <summary>
        /// ProcessDataAutoAllocation and TimeInfoAllocation take no port selector, unlike the
        /// per-port process-data settings next to them.
        /// </summary>
        public byte[] GetProcessDataAutoAllocationCommand()
        {
            return _commandInfo.GetProcessDataAutoAllocationCommand();
        }

        public byte[] SetProcessDataAutoAllocationCommand(byte[] data)
        {
            return _commandInfo.SetProcessDataAutoAllocationCommand(data);
        }

        /// <summary>
        /// A per-port getter and setter for array conversion. Like the others, the payload's layout
        /// is not checked here.
        /// </summary>
        public byte[] GetProcessDataArrayConversionCommand(int portno)
        {
            return _commandInfo.GetProcessDataArrayConversionCommand(portno);
        }

        public byte[] SetProcessDataArrayConversionCommand(int portno, byte[] data)
        {
            return _commandInfo.SetProcessDataArrayConversionCommand(portno, data);
        }

        public byte[] GetTimeInfoAllocationCommand()
        {
            return _commandInfo.GetTimeInfoAllocationCommand();
        }

        public byte[] SetTimeInfoAllocationCommand(byte[] data)
        {
            return _commandInfo.SetTimeInfoAllocationCommand(data);
        }

        public byte[] GetActualCycleTimeCommand(int portno)
        {
            // This command is read-only: the class has no matching setter for the actual cycle
            // time.
            return _commandInfo.GetActualCycleTimeCommand(portno);
        }

        #endregion

        #region IOリンク情報
        /// <summary>
        /// チャンネルごとの通信速度を取得するコマンドを作る
        /// </summary>
        /// <param name="portno"></param>
        /// <returns></returns>
        public byte[] GetIOLinkComSpeedCommand(int portno)
        {
            // The communication speed and error counters in this region are read-only. This class
            // offers only getters for them, each selected by an int portno.
            return _commandInfo.GetIOLinkComSpeedCommand(portno);
        }

        /// <summary>
        /// チャンネルごとの通信エラー数を取得するコマンドを作る
        /// </summary>
        /// <param name="portno"></param>
        /// <returns></returns>
        public byte[] GetIOLinkComErrorNumCommand(int portno)
        {
            return _commandInfo.GetIOLinkComErrorNumCommand(portno);
        }

        /// <summary>
        /// チャンネルごとの通信ISDUチェックサムエラー数を取得するコマンドを作る
        /// </summary>
        /// <param name="portno"></param>
        /// <returns></returns>
        public byte[] GetIOLinkISDUChecksumErrorNumCommand(int portno)
        {
            // ISDU checksum errors, device speed errors and signal width errors each have their
            // own command, so reading all counters for a port takes one call per counter.
            return _commandInfo.GetIOLinkISDUChecksumErrorNumCommand(portno);
        }

        /// <summary>
        /// チャンネルごとの通信デバイス通信速度エラー数を取得するコマンドを作る
        /// </summary>
        /// <param name="portno"></param>
        /// <returns></returns>
        public byte[] GetIOLinkDeviceComSpeedErrorCommand(int portno)
        {
            return _commandInfo.GetIOLinkDeviceComSpeedErrorCommand(portno);
        }

        /// <summary>
        /// チャンネルごとの通信デバイス通信信号幅エラー数を取得するコマンドを作る
        /// </summary>
        public byte[] GetIOLinkDeviceComSignalWidthErrorCommand(int portno)
        {
            return _commandInfo.GetIOLinkDeviceComSignalWidthErrorCommand(portno);
        }

        /// <summary>
        /// IO-Linkポート通信モード参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetIOLinkComModeCommand(int portno)
        {
            // Communication mode is fetched per port. There is no setter for it here.
            return _commandInfo.GetIOLinkComModeCommand(portno);
        }

        public byte[] GetStorageBackupTimeCommand(int portno)
        {
            // Storage backup time is per port, while version, uptime, operating time, voltage,
            // temperature and network values below take no argument.
            return _commandInfo.GetStorageBackupTimeCommand(portno);
        }

        public byte[] GetVersionCommand()
        {
            return _commandInfo.GetVersionCommand();
        }

        public byte[] GetUptimeCommand()
        {
            return _commandInfo.GetUptimeCommand();
        }

        public byte[] GetDisplayOperatingTimeCommand()
        {
            return _commandInfo.GetDisplayOperatingTimeCommand();
        }

        public byte[] GetPowerSupplyVoltageCommand()
        {
            return _commandInfo.GetPowerSupplyVoltageCommand();
        }

        public byte[] GetInternalTemperatureCommand()
        {
            return _commandInfo.GetInternalTemperatureCommand();
        }

        public byte[] GetNetworkTimeCommand()
        {
            return _commandInfo.GetNetworkTimeCommand();
        }

        public byte[] GetNetworkComCycleCommand()
        {
            return _commandInfo.GetNetworkComCycleCommand();
        }

        public byte[] GetNetworkTimeoutCommand()
        {
            return _commandInfo.GetNetworkTimeoutCommand();
        }

        public byte[] SetNetworkTimeoutCommand(byte[] data)
        {
            // The network timeout, gateway, subnet mask and IP address setters take the new value
            // as a byte array. Its layout, for example byte order of an address, is defined by the
            // builder, not here.
            return _commandInfo.SetNetworkTimeoutCommand(data);
        }

        public byte[] GetDefaultGatewayCommand()
        {
            return _commandInfo.GetDefaultGatewayCommand();
        }

        public byte[] SetDefaultGatewayCommand(byte[] data)
        {
            return _commandInfo.SetDefaultGatewayCommand(data);
        }

        public byte[] GetSubnetMaskCommand()
        {
            return _commandInfo.GetSubnetMaskCommand();
        }

        public byte[] SetSubnetMaskCommand(byte[] data)
        {
            return _commandInfo.SetSubnetMaskCommand(data);
        }

        public byte[] GetIpAddressCommand()
        {
            return _commandInfo.GetIpAddressCommand();
        }

        public byte[] SetIpAddressCommand(byte[] data)
        {
            return _commandInfo.SetIpAddressCommand(data);
        }

        public byte[] GetIETSNClassCommand()
        {
            return _commandInfo.GetIETSNClassCommand();
        }

        public byte[] SetIETSNClassCommand(byte[] data)
        {
            // IETSNClass has a parameterless getter and a payload-only setter, like the address
            // settings above it.
            return _commandInfo.SetIETSNClassCommand(data);
        }

        public byte[] GetChannelErrorCommand(int portno)
        {
            // Channel error and channel event are separate per-port reads.
            return _commandInfo.GetChannelErrorCommand(portno);
        }

        public byte[] GetChannelEventCommand(int portno)
        {
            return _commandInfo.GetChannelEventCommand(portno);
        }

        public byte[] GetIOLinkReadTimeCommand(int indexNo)
        {
            // Takes indexNo rather than portno. The value is forwarded as is.
            return _commandInfo.GetIOLinkReadTimeCommand(indexNo);
        }

        public byte[] GetEventErrorMsgCommand()
        {
            return _commandInfo.GetEventErrorMsgCommand();
        }

        public byte[] GetButtonOperationCommand()
        {
            return _commandInfo.GetButtonOperationCommand();
        }

        public byte[] SetButtonOperationCommand(byte[] data)
        {
            return _commandInfo.SetButtonOperationCommand(data);
        }

        /// <summary>
        /// target is a byte, so the type alone limits callers to values 0 to 255.
        /// </summary>
        public byte[] GetEventErrorCommand(byte target)
        {
            return _commandInfo.GetEventErrorCommand(target);
        }

        public byte[] GetOperationLockCommand()
        {
            return _commandInfo.GetOperationLockCommand();
        }

        public byte[] SetOperationLockCommand(byte data)
        {
            // Unlike most setters, this one takes a single byte rather than an array.
            return _commandInfo.SetOperationLockCommand(data);
        }

        public byte[] GetDisplayStringCommand(byte target)
        {
            return _commandInfo.GetDisplayStringCommand(target);
        }

        public byte[] GetButtonResponseCommand(int target, ushort size)
        {
            // An int target plus a ushort size. The size type limits the requested length to 0 to
            // 65535.
            return _commandInfo.GetButtonResponseCommand(target, size);
        }

        public byte[] GetDisplayChannelNo()
        {
            // This method lacks the Command suffix but forwards to the builder like the rest.
            return _commandInfo.GetDisplayChannelNo();
        }

        public byte[] GetFindMeCommand()
        {
            return _commandInfo.GetFindMeCommand();
        }

        public byte[] SetFindMeCommand(byte data)
        {
            // FindMe is also written as a single byte.
            return _commandInfo.SetFindMeCommand(data);
        }

        public byte[] GetProcessDataCommand(int portno)
        {
            // Process input and output data each have their own per-port getter and setter.
            return _commandInfo.GetProcessDataCommand(portno);
        }

        public byte[] SetProcessDataCommand(int portno, byte[] data)
        {
            return _commandInfo.SetProcessDataCommand(portno, data);
        }

        public byte[] GetProcessOutputDataCommand(int portno)
        {
            return _commandInfo.GetProcessOutputDataCommand(portno);
        }

        public byte[] SetProcessOutputDataCommand(int portno, byte[] data)
        {
            return _commandInfo.SetProcessOutputDataCommand(portno, data);
        }

        public byte[] GetRegisteredSumValueCommand(int portno)
        {
            return _commandInfo.GetRegisteredSumValueCommand(portno);
        }

        public byte[] SetRegisteredSumValueCommand(int portno, byte[] data)
        {
            // The registered sum value and vendor/device id are per-port pairs. Their payload
            // layouts are left to the builder.
            return _commandInfo.SetRegisteredSumValueCommand(portno, data);
        }

        public byte[] GetRegisteredVendorDeviceIdCommand(int portno)
        {
            return _commandInfo.GetRegisteredVendorDeviceIdCommand(portno);
        }

        public byte[] SetRegisteredVendorDeviceIdCommand(int portno, byte[] data)
        {
            return _commandInfo.SetRegisteredVendorDeviceIdCommand(portno, data);
        }

        public byte[] SetSerialNoCommand(int portno, byte[] data)
        {
            // The serial number can only be written through this class. There is no getter for it
            // here.
            return _commandInfo.SetSerialNoCommand(portno, data);
        }

        public byte[] GetBackupVendorDeviceIdCommand(int portno)
        {
            // The backup vendor/device id and the various diagnostic info commands below are
            // read-only.
            return _commandInfo.GetBackupVendorDeviceIdCommand(portno);
        }

        public byte[] GetVariousDiagnosticInfoCommand()
        {
            return _commandInfo.GetVariousDiagnosticInfoCommand();
        }

        public byte[] GetOutputOverCurrentCommand()
        {
            return _commandInfo.GetOutputOverCurrentCommand();
        }

        public byte[] SetOutputOverCurrentCommand(byte data)
        {
            // The overcurrent setting, like the other single-byte setters, carries its whole value
            // in one byte.
            return _commandInfo.SetOutputOverCurrentCommand(data);
        }

        public byte[] GetIOLinkDeviceVendorDeviceIDCommand(int portno)
        {
            return _commandInfo.GetIOLinkDeviceVendorDeviceIDCommand(portno);
        }

        public byte[] GetIOLinkDeviceDiagnosticInfoCommand(int portno)
        {
            return _commandInfo.GetIOLinkDeviceDiagnosticInfoCommand(portno);
        }

        public byte[] SetIOLinkDeviceDiagnosticInfoCommand(int portno, byte data)
        {
            // The diagnostic info setter takes a port and a single byte, not an array.
            return _commandInfo.SetIOLinkDeviceDiagnosticInfoCommand(portno, data);
        }

        public byte[] SetIOLinkIndexNumberCommand(byte[] data)
        {
            // Sets an index number from a payload with no port or target argument.
            return _commandInfo.SetIOLinkIndexNumberCommand(data);
        }

        public byte[] GetDataAccessIndexCommand(int indexNo, ushort size)
        {
            return _commandInfo.GetDataAccessIndexCommand(indexNo, size);
        }

        /// <summary>
        /// The getter above takes an int indexNo but this setter takes a byte target. A caller
        /// passing the same value to both needs an explicit cast, which in an unchecked context
        /// truncates, so 300 becomes 44.
        /// </summary>
        public byte[] SetDataAccessIndexCommand(byte target, byte[] data)
        {
            return _commandInfo.SetDataAccessIndexCommand(target, data);
        }

        public byte[] Get16ChannelAccessCommand(int indexNo)
        {
            return _commandInfo.Get16ChannelAccessCommand(indexNo);
        }

        /// <summary>
        /// The same int-versus-byte difference applies to the 16-channel access pair.
        /// </summary>
        public byte[] Set16ChannelAccessCommand(byte target, byte[] data)
        {
            return _commandInfo.Set16ChannelAccessCommand(target, data);
        }

        public byte[] GetAllChannelEventErrorCommand(int indexNo)
        {
            // Reads event and error data for all channels in one command, selected by indexNo
            // rather than a port.
            return _commandInfo.GetAllChannelEventErrorCommand(indexNo);
        }

        public byte[] GetIODDVendorDeviceIdCommand(int indexNo, ushort size)
        {
            return _commandInfo.GetIODDVendorDeviceIdCommand(indexNo, size);
        }

        public byte[] GetIOLinkComTraceCommand(int target)
        {
            // The trace getter takes an int target, while the setter below takes only a payload.
            return _commandInfo.GetIOLinkComTraceCommand(target);
        }

        public byte[] SetIOLinkComTraceCommand(byte[] data)
        {
            return _commandInfo.SetIOLinkComTraceCommand(data);
        }

        #endregion

        #region 本体情報
        /// <summary>
        /// IOリンクマスタユニット MACアドレス/シリアルナンバー取得 コマンド作成(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetMacAddressSerialNumberCommand()
        {
            // Takes no argument, so the device is not selected by port or target here.
            return _commandInfo.GetMacAddressSerialNumberCommand();
        }

        /// <summary>
        /// 型式名(本体情報)参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetProductNameCommand(byte target)
        {
            // target is a byte and is forwarded unchanged.
            return _commandInfo.GetProductNameCommand(target);
        }

        #endregion

        #region IODD設定情報
        /// <summary>
        /// IODD設定テーブル参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetIODDSettingTableCommand(byte portno)
        {
            // In this region the port selector is a byte, so values above 255 cannot be passed
            // without an explicit cast, unlike the int portno of the earlier regions.
            return _commandInfo.GetIODDSettingTableCommand(portno);
        }

        /// <summary>
        /// IODD設定情報参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetIODDSettingInfoCommand(byte target)
        {
            return _commandInfo.GetIODDSettingInfoCommand(target);
        }

        /// <summary>
        /// IODD標準外設定情報参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetIODDStdSettingInfoCommand(byte target)
        {
            return _commandInfo.GetIODDStdSettingInfoCommand(target);
        }

        /// <summary>
        /// マスタ設定テーブル参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetMasterSettingTableCommand(byte target)
        {
            return _commandInfo.GetMasterSettingTableCommand(target);
        }

        /// <summary>
        /// マスタ設定情報参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetMasterSettingInfoCommand(byte target)
        {
            return _commandInfo.GetMasterSettingInfoCommand(target);
        }

        /// <summary>
        /// プロセスデータ取得コマンド作成(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetProcessInputDataTableCommand(byte portno)
        {
            // The input and output table commands are separate builder members even though they
            // share the same summary text.
            return _commandInfo.GetProcessInputDataTableCommand(portno);
        }

        /// <summary>
        /// プロセスデータ取得コマンド作成(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetProcessOutputDataTableCommand(byte portno)
        {
            return _commandInfo.GetProcessOutputDataTableCommand(portno);
        }

        /// <summary>
        /// 入力プロセスデータ情報参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetProcessInputDataInfoCommand(byte target)
        {
            return _commandInfo.GetProcessInputDataInfoCommand(target);
        }

        /// <summary>
        /// 出力プロセスデータ情報参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetProcessOutputDataInfoCommand(byte target)
        {
            return _commandInfo.GetProcessOutputDataInfoCommand(target);
        }

        /// <summary>
        /// IO-Link設定テーブル参照コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetIOLinkSettingTableCommand()
        {
            // The setting table is fetched without a selector. The info commands after it each
            // pick an entry by byte target.
            return _commandInfo.GetIOLinkSettingTableCommand();
        }

        /// <summary>
        /// IO-Link設定情報参照(IOリンクイベント)コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public byte[] GetIOLinkEventInfoCommand(byte target)
        {
            // The event, error, setting, input and output info commands below differ only in which
            // builder member they call.
            return _commandInfo.GetIOLinkEventInfoCommand(target);
        }

        /// <summary>
        /// IO-Link設定情報参照(Errorコード)コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public byte[] GetIOLinkErrorInfoCommand(byte target)
        {
            return _commandInfo.GetIOLinkErrorInfoCommand(target);
        }

        /// <summary>
        /// IO-Link設定情報参照(IO-Link設定情報)コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public byte[] GetIOLinkSettingInfoCommand(byte target)
        {
            return _commandInfo.GetIOLinkSettingInfoCommand(target);
        }

        /// <summary>
        /// IO-Link設定情報参照(入プロセスデータ情報)コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public byte[] GetIOLinkProcessInputDataInfoCommand(byte target)
        {
            return _commandInfo.GetIOLinkProcessInputDataInfoCommand(target);
        }

        /// <summary>
        /// IO-Link設定情報参照(出プロセスデータ情報)コマンドメソッド(UC2/UC2-NECP)
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public byte[] GetIOLinkProcessOutputDataInfoCommand(byte target)
        {
            return _commandInfo.GetIOLinkProcessOutputDataInfoCommand(target);
        }

        #endregion

        #region 入力情報チャンネル情報
        /// <summary>
        /// PQI情報参照(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetPQIInfoCommand(byte portno)
        {
            // PQI, pulse input, input inversion and lowest frequency are per-port pairs with a
            // byte port and a payload for the setter.
            return _commandInfo.GetPQIInfoCommand(portno);
        }

        /// <summary>
        /// PQI情報設定(UC2/UC2-NECP)
        /// </summary>
        public byte[] SetPQIInfoCommand(byte portno, byte[] data)
        {
            return _commandInfo.SetPQIInfoCommand(portno, data);
        }

        /// <summary>
        /// パルス入力参照(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetPulseInputCommand(byte portno)
        {
            return _commandInfo.GetPulseInputCommand(portno);
        }

        /// <summary>
        /// パルス入力設定(UC2/UC2-NECP)
        /// </summary>
        public byte[] SetPulseInputCommand(byte portno, byte[] data)
        {
            return _commandInfo.SetPulseInputCommand(portno, data);

        }

        /// <summary>
        /// 入力反転参照(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetInputInversionCommand(byte portno)
        {
            return _commandInfo.GetInputInversionCommand(portno);
        }

        /// <summary>
        /// 入力反転設定(UC2/UC2-NECP)
        /// </summary>
        public byte[] SetInputInversionCommand(byte portno, byte[] data)
        {
            return _commandInfo.SetInputInversionCommand(portno, data);
        }

        /// <summary>
        /// 最低周波数参照(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetLowestFrequencyCommand(byte portno)
        {
            return _commandInfo.GetLowestFrequencyCommand(portno);
        }

        /// <summary>
        /// 最低周波数設定(UC2/UC2-NECP)
        /// </summary>
        public byte[] SetLowestFrequencyCommand(byte portno, byte[] data)
        {
            return _commandInfo.SetLowestFrequencyCommand(portno, data);
        }
        #endregion

        #region オブジェクト
        /// <summary>
        /// デバイスオブジェクト参照(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetDeviceObjectCommand(int classID, int instanceID, int AttributeID)
        {
            // This overload passes no size and calls the builder's three-argument overload. The
            // size actually used in that case is decided by the builder.
            return _commandInfo.GetDeviceObjectCommand(classID, instanceID, AttributeID);
        }

        /// <summary>
        /// デバイスオブジェクト参照(UC2/UC2-NECP)
        /// </summary>
        public byte[] GetDeviceObjectCommand(int classID, int instanceID, int AttributeID, ushort size)
        {
            // Use this overload when the caller knows the expected length. The ushort type keeps
            // it within 0 to 65535.
            return _commandInfo.GetDeviceObjectCommand(classID, instanceID, AttributeID, size);
        }

        /// <summary>
        /// デバイスオブジェクト設定(UC2/UC2-NECP)
        /// </summary>
        public byte[] SetDeviceObjectCommand(int classID, int instanceID, int AttributeID, byte[] data)
        {
            // The class, instance and attribute ids are ints forwarded without checks, so negative
            // values reach the builder as is.
            return _commandInfo.SetDeviceObjectCommand(classID, instanceID, AttributeID, data);
        }

        #endregion

        #region プロトコル切り替え用
        /// <summary>
        /// プロトコルによって送信メッセージ作成のメソッドを切り替えるようにする
        /// </summary>
        public void SetProtocolType(ICommandInfo.CmdProtocolType protocolType)
        {
            // Only updates the builder's protocol. CommunicationInfo keeps a separate protocol
            // value set through its own SetProtocolType, so switching protocol for both building
            // and receiving takes both calls.
            _commandInfo.SetProtocolType(protocolType);
        }
        #endregion
    }
}
