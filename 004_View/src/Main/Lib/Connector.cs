using System;
using View.Common.Enums;

namespace View.Main.Lib
{
    /// <summary>
    /// The connection to the network unit at the project's address, over MonitorTool.Connect and
    /// DisConnect. A connect while connected succeeds, since the screens connect again before each
    /// use and MonitorTool refuses a second connect.
    /// </summary>
    public class Connector
    {
        public Connector(bool onlineMode)
        {
            OnlineMode = onlineMode;
        }

        /// <summary>接続状態変更イベント</summary>
        public event EventHandler<ConnectStatusChangeEventArg> ConnectedChanged;

        /// <summary>オンラインモードか (set by the start mode)</summary>
        public bool OnlineMode { get; }

        /// <summary>接続中か</summary>
        public bool IsConnected
        {
            get { return App.MTool.ConnectNWUFlg; }
        }

        /// <summary>
        /// プロジェクトのIPアドレス、ポートで接続する
        /// </summary>
        public ErrorType.ErrorTypeEnum ConnectByProject()
        {
            if (IsConnected)
            {
                return ErrorType.ErrorTypeEnum.None;
            }

            string ipAddress;
            int portNo;
            string subnetMask;
            if (!App.MTool.GetNetworkConfigFromProject(out ipAddress, out portNo, out subnetMask)
                || !App.MTool.Connect(ipAddress, portNo))
            {
                App.logger.Error("Connect failed: {0}:{1}", ipAddress, portNo);
                return ErrorType.ErrorTypeEnum.E0016;
            }

            App.logger.Info("Connected: {0}:{1}", ipAddress, portNo);
            onConnectedChanged();
            return ErrorType.ErrorTypeEnum.None;
        }

        /// <summary>
        /// フローデータ取得のための接続: connects, reads the unit's settings (the flow data is read
        /// with the unit's amp count), resets the unit's flow data position and the model's trigger and
        /// statistics state, so each drawing starts clean.
        /// </summary>
        public ErrorType.ErrorTypeEnum ConnectForFlowData()
        {
            ErrorType.ErrorTypeEnum ret = ConnectByProject();
            if (ret != ErrorType.ErrorTypeEnum.None)
            {
                return ret;
            }

            if (!App.MTool.ReadNWUSettings() || !App.MTool.ResetFlowdataPosition())
            {
                return ErrorType.ErrorTypeEnum.E0016;
            }

            App.MTool.InitializeFeatureValue();
            return ErrorType.ErrorTypeEnum.None;
        }

        /// <summary>
        /// 切断
        /// </summary>
        /// <param name="isError">trueの場合、エラーによる切断としてログに残す</param>
        public void DisConnect(bool isError = false)
        {
            if (!IsConnected)
            {
                return;
            }

            App.MTool.DisConnect();
            if (isError)
            {
                App.logger.Error("Disconnected by error");
            }
            else
            {
                App.logger.Info("Disconnected");
            }
            onConnectedChanged();
        }

        private void onConnectedChanged()
        {
            ConnectedChanged?.Invoke(this, new ConnectStatusChangeEventArg(OnlineMode, IsConnected));
        }
    }
}
