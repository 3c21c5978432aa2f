using System;

namespace LogControl
{
    /// <summary>
    /// ログコントロールのイベント引数
    /// </summary>
    public class LogEventArg : EventArgs
    {
        /// <summary> ステータス </summary>
        public EnumLogStatus Status { get; set; }
    }
}
