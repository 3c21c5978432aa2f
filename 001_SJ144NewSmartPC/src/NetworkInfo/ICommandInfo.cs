namespace NetworkInfo
{
    /// <summary>
    /// デバイス通信に使用するインターフェース
    /// </summary>
    public interface ICommandInfo
    {
        /// <summary>
        /// コマンド列を取得する．
        /// </summary>
        byte[] GetInitializeMasterSettingCommand();
        /// <summary>
        /// Writes the master initialization settings. data is the payload to embed in the command
        /// frame.
        /// </summary>
        byte[] SetInitializeMasterSettingCommand(byte[] data);

        /// <summary> iボタン機能:ネットワークタイプ取得コマンド </summary>
        byte[] GetNetworkTypeCommand();
        /// <summary> iボタン機能:ネットワークタイプ設定コマンド </summary>
        byte[] SetNetworkTypeCommand(byte[] data);

        /// <summary> iボタン機能:ネットワーク番号取得コマンド </summary>
        byte[] GetNetworkNumberCommand();
        /// <summary> iボタン機能:ネットワーク番号設定コマンド </summary>
        byte[] SetNetworkNumberCommand(byte[] data);

        /// <summary> iボタン機能:ディスプレイブライトネス取得コマンド </summary>
        byte[] GetDisplayBrightnessCommand();
        /// <summary> iボタン機能:ディスプレイブライトネス設定コマンド </summary>
        byte[] SetDisplayBrightnessCommand(byte[] data);

        /// <summary> iボタン機能:日本語言語取得コマンド </summary>
        byte[] GetLanguageCommand();
        /// <summary> iボタン機能:日本語言語設定コマンド </summary>
        byte[] SetLanguageCommand(byte[] data);

        /// <summary> iボタン機能:時差取得コマンド </summary>
        byte[] GetTimeDifferenceCommand();
        /// <summary> iボタン機能:時差設定コマンド </summary>
        byte[] SetTimeDifferenceCommand(byte[] data);

        /// <summary> iボタン機能:マスタタグ名取得コマンド </summary>
        byte[] GetMasterTagNameCommand();
        /// <summary> iボタン機能:マスタタグ名設定コマンド </summary>
        byte[] SetMasterTagNameCommand(byte[] data);

        /// <summary> iボタン機能:I/O割り付け取得コマンド </summary>
        byte[] GetIOAllocationChangeCommand();
        /// <summary> iボタン機能:I/O割り付け設定コマンド </summary>
        byte[] SetIOAllocationChangeCommand(byte[] data);

        /// <summary> iボタン機能:n番ポートI/O割り付け設定取得コマンド </summary>
        byte[] GetIOAllocationSettingCommand(int portno);
        /// <summary> iボタン機能:n番ポートI/O割り付け設定設定コマンド </summary>
        byte[] SetIOAllocationSettingCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートI/O入力フィルタ時間ミリ秒取得コマンド </summary>
        byte[] GetInputFilterTimeCommand(int portno);
        /// <summary> iボタン機能:n番ポートI/O入力フィルタ時間ミリ秒設定コマンド </summary>
        byte[] SetInputFilterTimeCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートI/O入力保持時間取得コマンド </summary>
        byte[] GetInputKeepTimeCommand(int portno);
        /// <summary> iボタン機能:n番ポートI/O入力保持時間設定コマンド </summary>
        byte[] SetInputKeepTimeCommand(int portno, byte[] data);


        /// <summary> iボタン機能:n番ポートI/O IOリンク通信エラー時の挙動取得コマンド</summary>
        byte[] GetIOLinkNetworkErrorCommand(int portno);
        /// <summary> iボタン機能:n番ポートI/O IOリンク通信エラー時の挙動設定コマンド</summary>
        byte[] SetIOLinkNetworkErrorCommand(int portno, byte[] data);

        /// <summary> iボタン機能:Channel2直接出力設定取得コマンド</summary>
        byte[] GetUC2DirectOutChannelCommand();
        /// <summary> iボタン機能:Channel2直接出力設定設定コマンド</summary>
        byte[] SetUC2DirectOutChannelCommand(byte[] data);

        /// <summary> iボタン機能:線信号ワード数セレクト取得コマンド</summary>
        byte[] GetEncoderSelectCommand();
        /// <summary> iボタン機能:線信号ワード数セレクト設定コマンド</summary>
        byte[] SetEncoderSelectCommand(byte[] data);

        /// <summary> iボタン機能:プロセスインプットデータのビット数取得コマンド</summary>
        byte[] GetProcessInputDataBitCommand(int portno);
        /// <summary> iボタン機能:プロセスインプットデータのビット数設定コマンド</summary>
        byte[] SetProcessInputDataBitCommand(int portno, byte[] data);

        /// <summary> iボタン機能:入力データ読み出しチャンネル取得コマンド</summary>
        byte[] GetSourceInputChannelCommand(int portno);
        /// <summary> iボタン機能:入力データ読み出しチャンネル設定コマンド</summary>
        byte[] SetSourceInputChannelCommand(int portno, byte[] data);

        /// <summary> iボタン機能:線IO同期取得コマンド</summary>
        byte[] GetIOSyncCommand(int portno);
        /// <summary> iボタン機能:線IO同期設定コマンド</summary>
        byte[] SetIOSyncCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートデバイスのベンダーID,デバイスID取得コマンド</summary>
        byte[] GetDeviceIDCommand(int portno);
        /// <summary> iボタン機能:n番ポートデバイスのベンダーID,デバイスID設定コマンド</summary>
        byte[] SetDeviceIDCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートデバイス照合取得コマンド</summary>
        byte[] GetDeviceVerificationCommand(int portno);
        /// <summary> iボタン機能:n番ポートデバイス照合設定コマンド</summary>
        byte[] SetDeviceVerificationCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポート自動記録取得コマンド</summary>
        byte[] GetAutoStrageCommand(int portno);
        /// <summary> iボタン機能:n番ポート自動記録設定コマンド</summary>
        byte[] SetAutoStrageCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポート手動バックアップコマンド</summary>
        byte[] GetManualBackupCommand(int portno);
        /// <summary> iボタン機能:n番ポート手動バックアップ設定コマンド</summary>
        byte[] SeManualBackupCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートIODDデータ先頭の Indexno取得コマンド</summary>
        byte[] GetIODDDataFirstCommand(int portno);
        /// <summary> iボタン機能:n番ポートIODDデータ先頭の Indexno設定コマンド</summary>
        byte[] SetIODDDataFirstCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートプロセスインプットデータのワード数取得コマンド</summary>
        byte[] GetProcessInputDataWordNumCommand(int portno);
        /// <summary> iボタン機能:n番ポートプロセスインプットデータのワード数設定コマンド</summary>
        byte[] SetProcessInputDataWordNumCommand(int portno, byte[] data);

        /// <summary> iボタン機能:n番ポートプロセスアウトプットデータのワード数コマンド</summary>
        byte[] GetProcessOutputDataWordNumCommand(int portno);
        /// <summary> iボタン機能:n番ポートプロセスアウトプットデータのワード数設定コマンド</summary>
        byte[] SetProcessOutputDataWordNumCommand(int portno, byte[] data);

        /// <summary> iボタン機能:プロセスデータ自動割り付け取得コマンド</summary>
        byte[] GetProcessDataAutoAllocationCommand();
        /// <summary> iボタン機能:プロセスデータ自動割り付け設定コマンド</summary>
        byte[] SetProcessDataAutoAllocationCommand(byte[] data);

        /// <summary> iボタン機能:n番ポートプロセスデータ配列変換取得コマンド</summary>
        byte[] GetProcessDataArrayConversionCommand(int portno);
        /// <summary> iボタン機能:n番ポートプロセスデータ配列変換設定コマンド</summary>
        byte[] SetProcessDataArrayConversionCommand(int portno, byte[] data);

        /// <summary> iボタン機能:プロセスデータ時刻取得コマンド</summary>
        byte[] GetTimeInfoAllocationCommand();
        /// <summary> iボタン機能:プロセスデータ時刻設定コマンド</summary>
        byte[] SetTimeInfoAllocationCommand(byte[] data);

        /// <summary> iボタン機能:n番ポート実通信周期EtherCAT DC同期周期取得コマンド</summary>
        byte[] GetActualCycleTimeCommand(int portno);

        /// <summary> iボタン機能:n番ポートIOリンク通信速度取得コマンド</summary>
        byte[] GetIOLinkComSpeedCommand(int portno);

        /// <summary> iボタン機能:n番ポートIOリンク通信異常回数取得コマンド</summary>
        byte[] GetIOLinkComErrorNumCommand(int portno);

        /// <summary> iボタン機能:ISDUチェックサム異常回数取得(IOL_Monitor_Port#n_ISDU_Checksum_Error)コマンド</summary>
        byte[] GetIOLinkISDUChecksumErrorNumCommand(int portno);

        /// <summary> iボタン機能:デバイス通信速度不一致(IOL_Monitor_Port#n_Device_Com_Speed_Error)取得コマンド</summary>
        byte[] GetIOLinkDeviceComSpeedErrorCommand(int portno);

        /// <summary> iボタン機能:デバイス通信信号幅不一致(IOL_Monitor_Port#n_Device_Com_Signal_Width_Error)取得コマンド</summary>
        byte[] GetIOLinkDeviceComSignalWidthErrorCommand(int portno);

        /// <summary> iボタン機能:IOリンク通信モード(デバイスステートマシン表示)(IOL_Monitor_Port#n_ Device_Com_State))取得コマンド</summary>
        byte[] GetIOLinkComModeCommand(int portno);

        /// <summary> iボタン機能:n番ポート記録時間取得コマンド</summary>
        byte[] GetStorageBackupTimeCommand(int portno);

        /// <summary> iボタン機能:ファームウェアバージョン取得コマンド </summary>
        byte[] GetVersionCommand();

        /// <summary> iボタン機能:ネットワーク稼働時間読み出しコマンド </summary>
        byte[] GetUptimeCommand();

        /// <summary> iボタン機能:表示稼働時間読み出しコマンド </summary>
        byte[] GetDisplayOperatingTimeCommand();

        /// <summary> iボタン機能:電源電圧コマンド </summary>
        byte[] GetPowerSupplyVoltageCommand();

        /// <summary> iボタン機能:内部温度コマンド </summary>
        byte[] GetInternalTemperatureCommand();

        /// <summary> iボタン機能:ネットワーク時刻コマンド </summary>
        byte[] GetNetworkTimeCommand();

        /// <summary> iボタン機能:ネットワーク通信周期コマンド </summary>
        byte[] GetNetworkComCycleCommand();

        /// <summary> iボタン機能:ネットワーク異常タイムアウト時間取得コマンド </summary>
        byte[] GetNetworkTimeoutCommand();
        /// <summary> iボタン機能:ネットワーク異常タイムアウト時間設定コマンド </summary>
        byte[] SetNetworkTimeoutCommand(byte[] data);

        /// <summary> iボタン機能:ローカルネットワーク情報(DefaultGateway)取得コマンド </summary>
        byte[] GetDefaultGatewayCommand();
        /// <summary> iボタン機能:ローカルネットワーク情報(DefaultGateway)設定コマンド </summary>
        byte[] SetDefaultGatewayCommand(byte[] data);
        /// <summary> iボタン機能:ローカルネットワーク情報(SubnetMask)取得コマンド </summary>
        byte[] GetSubnetMaskCommand();
        /// <summary> iボタン機能:ローカルネットワーク情報(SubnetMask)設定コマンド </summary>
        byte[] SetSubnetMaskCommand(byte[] data);
        /// <summary> iボタン機能:ローカルネットワーク情報(IpAddress)取得コマンド </summary>
        byte[] GetIpAddressCommand();
        /// <summary> iボタン機能:ローカルネットワーク情報(IpAddress)設定コマンド </summary>
        byte[] SetIpAddressCommand(byte[] data);

        /// <summary> iボタン機能:IETSN CLASSの取得コマンド </summary>
        byte[] GetIETSNClassCommand();
        /// <summary> iボタン機能:IETSN CLASSの設定コマンド </summary>
        byte[] SetIETSNClassCommand(byte[] data);


        /// <summary> iボタン機能:ポート毎のエラー情報取得コマンド(IOL_Event_Error#channel名_Port#n_Error取得) </summary>
        byte[] GetChannelErrorCommand(int portno);

        /// <summary> iボタン機能:ポート毎のイベント情報取得コマンド(IOL_Event_Error#channel名_Port#n_Event取得) </summary>
        byte[] GetChannelEventCommand(int portno);

        /// <summary> iボタン機能:IOリンクValueStatus値取得コマンド(IOL_Monitor_Port#n_ ValueStatus)</summary>
        byte[] GetIOLinkReadTimeCommand(int indexNo);

        /// <summary> iボタン機能:イベント問題点情報(歓声文字列)取得コマンド(WNetwork_Event_String)</summary>
        byte[] GetEventErrorMsgCommand();

        /// <summary> iボタン機能:ボタン操作コマンド</summary>
        byte[] GetButtonOperationCommand();
        /// <summary> iボタン機能:ボタン操作設定コマンド</summary>
        byte[] SetButtonOperationCommand(byte[] data);

        /// <summary> iボタン機能:デバイス異常チャンネル取得コマンド</summary>
        byte[] GetEventErrorCommand(byte target);

        /// <summary> iボタン機能:ミュートコマンド</summary>
        byte[] GetOperationLockCommand();
        /// <summary> iボタン機能:ミュート設定コマンド</summary>
        byte[] SetOperationLockCommand(byte data);

        /// <summary> iボタン機能:ディスプレイ上部の文字列取得 コマンド</summary>
        byte[] GetDisplayStringCommand(byte target);

        /// <summary> iボタン機能:ボタン有効時間 コマンド</summary>
        byte[] GetButtonResponseCommand(int target, ushort size);

        /// <summary> iボタン機能:ディスプレイに表示するChannel No.取得 コマンド</summary>
        byte[] GetDisplayChannelNo();

        /// <summary> iボタン機能:これ！探して（撮像ユニット）取得コマンド</summary>
        byte[] GetFindMeCommand();
        /// <summary> iボタン機能:これ！探して（撮像ユニット）設定コマンド</summary>
        byte[] SetFindMeCommand(byte data);

        /// <summary> iボタン機能:プロセスデータ取得コマンド</summary>
        byte[] GetProcessDataCommand(int portno);
        /// <summary> iボタン機能:プロセスデータ設定コマンド</summary>
        byte[] SetProcessDataCommand(int portno, byte[] data);

        /// <summary> iボタン機能:プロセスアウトプットデータ取得コマンド</summary>
        byte[] GetProcessOutputDataCommand(int portno);
        /// <summary> iボタン機能:プロセスアウトプットデータ設定コマンド</summary>
        byte[] SetProcessOutputDataCommand(int portno, byte[] data);

        /// <summary> iボタン機能:模型判別：登録済みサムバリュー取得コマンド</summary>
        byte[] GetRegisteredSumValueCommand(int portno);
        /// <summary> iボタン機能:模型判別：登録済みサムバリュー設定コマンド</summary>
        byte[] SetRegisteredSumValueCommand(int portno, byte[] data);

        /// <summary> iボタン機能:登録済みベンダーIDデバイスID取得コマンド</summary>
        byte[] GetRegisteredVendorDeviceIdCommand(int portno);
        /// <summary> iボタン機能:登録済みベンダーIDデバイスID設定コマンド</summary>
        byte[] SetRegisteredVendorDeviceIdCommand(int portno, byte[] data);

        /// <summary> iボタン機能:デバイスシリアル番号設定</summary>
        byte[] SetSerialNoCommand(int portno, byte[] data);

        /// <summary> iボタン機能:バックアップベンダーIDデバイスID取得コマンド</summary>
        byte[] GetBackupVendorDeviceIdCommand(int portno);

        /// <summary> iボタン機能:各種診断情報コマンド</summary>
        byte[] GetVariousDiagnosticInfoCommand();

        /// <summary> iボタン機能:出力過電流取得コマンド</summary>
        byte[] GetOutputOverCurrentCommand();
        /// <summary> iボタン機能:出力過電流設定コマンド</summary>
        byte[] SetOutputOverCurrentCommand(byte data);

        /// <summary> iボタン機能:ベンダーIDデバイスIDコマンド</summary>
        byte[] GetIOLinkDeviceVendorDeviceIDCommand(int portno);

        /// <summary> iボタン機能:n番ポート診断情報コマンド</summary>
        byte[] GetIOLinkDeviceDiagnosticInfoCommand(int portno);
        /// <summary> iボタン機能:n番ポート診断情報設定コマンド</summary>
        byte[] SetIOLinkDeviceDiagnosticInfoCommand(int portno, byte data);
        /// <summary> iボタン機能:n番ポートインデックス数設定コマンド</summary>
        byte[] SetIOLinkIndexNumberCommand(byte[] data);
        /// <summary> iボタン機能:n番ポートインデックス数情報コマンド</summary>
        byte[] GetDataAccessIndexCommand(int indexNo, ushort size);
        /// <summary> iボタン機能:n番ポートインデックス数設定コマンド</summary>
        byte[] SetDataAccessIndexCommand(byte target, byte[] data);

        /// <summary> iボタン機能:n番ポート16ch情報コマンド</summary>
        byte[] Get16ChannelAccessCommand(int indexNo);
        /// <summary> iボタン機能:n番ポート16ch情報コマンド</summary>
        byte[] Set16ChannelAccessCommand(byte target, byte[] data);


        /// <summary> iボタン機能:全チャンネル16ch情報コマンド</summary>
        byte[] GetAllChannelEventErrorCommand(int indexNo);

        /// <summary> iボタン機能:IODD情報コマンド</summary>
        byte[] GetIODDVendorDeviceIdCommand(int indexNo, ushort size);

        /// <summary> iボタン機能:IOリンク通信情報コマンド</summary>
        /// <param name="target">取得バイナリ指定 0 or 1</param>
        byte[] GetIOLinkComTraceCommand(int target);
        /// <summary> iボタン機能:IOリンク通信情報コマンド</summary>
        /// <param name="data">設定データ</param>
        byte[] SetIOLinkComTraceCommand(byte[] data);


        /// <summary> iボタン機能:製造番号MACアドレスコマンド</summary>
        byte[] GetMacAddressSerialNumberCommand();

        /// <summary> iボタン機能:模型判別ステーション名取得コマンド</summary>
        byte[] GetProductNameCommand(byte target);

        // iボタン機能：IODD設定情報
        /// <summary> iボタン機能:プロトコルタイプ取得コマンド</summary>
        byte[] GetIODDSettingTableCommand(byte portno);
        /// <summary> iボタン機能:IODD設定情報コマンド</summary>
        byte[] GetIODDSettingInfoCommand(byte target);
        /// <summary> iボタン機能:IODD標準設定情報コマンド</summary>
        byte[] GetIODDStdSettingInfoCommand(byte target);

        /// <summary> iボタン機能:マスタ設定情報コマンド</summary>
        byte[] GetMasterSettingTableCommand(byte target);
        /// <summary> iボタン機能:マスタ設定情報コマンド</summary>
        byte[] GetMasterSettingInfoCommand(byte target);

        // iボタン機能:プロセスデータ情報内容
        /// <summary> iボタン機能:プロセスインプットデータネットワーク情報コマンド</summary>
        byte[] GetProcessInputDataTableCommand(byte portno);
        /// <summary> iボタン機能:プロセスアウトプットデータネットワーク情報コマンド</summary>
        byte[] GetProcessOutputDataTableCommand(byte portno);
        /// <summary> iボタン機能:プロセスインプットデータネットワーク情報コマンド</summary>
        byte[] GetProcessInputDataInfoCommand(byte target);
        /// <summary> iボタン機能:プロセスアウトプットデータネットワーク情報コマンド</summary>
        byte[] GetProcessOutputDataInfoCommand(byte target);

        // iボタン機能:イベント内容
        /// <summary> iボタン機能:IOリンクネットワーク情報テーブルスタートコマンド</summary>
        byte[] GetIOLinkSettingTableCommand();
        /// <summary> iボタン機能:IOリンクネットワーク情報テーブルイベントコマンド</summary>
        byte[] GetIOLinkEventInfoCommand(byte target);
        /// <summary> iボタン機能:IOリンクネットワーク情報テーブルエラーコマンド</summary>
        byte[] GetIOLinkErrorInfoCommand(byte target);
        // iボタン機能:IOリンクネットワーク情報テーブル設定情報コマンド
        /// <summary> iボタン機能:IOリンクネットワーク情報テーブル設定情報コマンド</summary>
        byte[] GetIOLinkSettingInfoCommand(byte target);
        /// <summary> iボタン機能:IOリンク通信状態とプロセスインプットデータデバイス情報コマンド</summary>
        byte[] GetIOLinkProcessInputDataInfoCommand(byte target);
        /// <summary> iボタン機能:IOリンク通信状態とプロセスアウトプットデータデバイス情報コマンド</summary>
        byte[] GetIOLinkProcessOutputDataInfoCommand(byte target);

        /// <summary> iボタン機能:パルス幅モード取得コマンド</summary>
        byte[] GetPQIInfoCommand(byte portno);
        /// <summary> iボタン機能:パルス幅モード設定コマンド</summary>
        byte[] SetPQIInfoCommand(byte portno, byte[] data);

        /// <summary> iボタン機能:配線指定外部入力信号取得コマンド</summary>
        byte[] GetPulseInputCommand(int portno);
        /// <summary> iボタン機能:配線指定外部入力信号設定コマンド</summary>
        byte[] SetPulseInputCommand(int portno, byte[] data);

        /// <summary> iボタン機能:入力の極性反転取得コマンド</summary>
        byte[] GetInputInversionCommand(int portno);
        /// <summary> iボタン機能:入力の極性反転設定コマンド</summary>
        byte[] SetInputInversionCommand(int portno, byte[] data);

        /// <summary> iボタン機能:最低速度取得コマンド</summary>
        byte[] GetLowestFrequencyCommand(int portno);
        /// <summary> iボタン機能:最低速度設定コマンド</summary>
        byte[] SetLowestFrequencyCommand(int portno, byte[] data);

        /// <summary> ProReminiInfoコマンド取得</summary>
        byte[] GetDeviceObjectCommand(int classID, int instanceID, int AttributeID);
        /// <summary> ProReminiInfoコマンド取得</summary>
        byte[] GetDeviceObjectCommand(int classID, int instanceID, int AttributeID, UInt16 size);
        /// <summary> ProReminiInfoコマンド設定</summary>
        byte[] SetDeviceObjectCommand(int classID, int instanceID, int AttributeID, byte[] data);

        // n-12
        /// <summary> 通信情報(UR or SLMP)を設定し、コマンドを作成する。 </summary>
        public void SetProtocolType(CmdProtocolType protocolType);
        /// <summary> 通信方式 </summary>
        public enum CmdProtocolType
        {
            /// <summary> UR通信 </summary>
            UR = 0,
            /// <summary> SLMP通信 </summary>
            SLMP = 1,
            /// <summary> UC2 legacy ASCII communication (receives end at CR LF) </summary>
            UC2Legacy = 2
        }
    }
}
