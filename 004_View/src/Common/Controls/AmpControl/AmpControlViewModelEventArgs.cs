using System;

namespace View.Common.Controls.AmpControl
{
    /// <summary>
    /// チャンネル選択イベント引数
    /// </summary>
    public class AmpControlViewModelEventArgs : EventArgs
    {
        /// <summary>選択されたチャンネルのID（0始まり）</summary>
        public int ID { get; set; }
    }
}
