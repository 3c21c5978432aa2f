/*
 * Carries a connection change to listeners of Connector.ConnectedChanged: the start mode, and
 * whether the network unit is connected after the change.
 */
using System;

namespace View.Main.Lib
{
    /// <summary>
    /// 接続状態変更イベントの引数
    /// </summary>
    public class ConnectStatusChangeEventArg : EventArgs
    {
        public ConnectStatusChangeEventArg(bool onlineMode, bool connected)
        {
            OnlineMode = onlineMode;
            Connected = connected;
        }

        /// <summary>オンラインモードか</summary>
        public bool OnlineMode { get; }

        /// <summary>ネットワークユニットと接続しているか</summary>
        public bool Connected { get; }
    }
}
