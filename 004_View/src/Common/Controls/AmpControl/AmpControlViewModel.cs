/*
 * Holds the display state of one channel button, with each setter going through SetProperty so
 * that bindings update. Selected also raises AmpSelected with the button's ID when it turns true,
 * which is how the owner learns which channel was chosen.
 */
using System;
using View.Common.BaseClass;

namespace View.Common.Controls.AmpControl
{
    /// <summary>
    /// One channel button: raises AmpSelected when the user selects it.
    /// </summary>
    public class AmpControlViewModel : ViewModelBase, IDisposable
    {
        private AmpIconEnum _statusIcon;
        private string _channelNumber;
        private string _label;
        private string _groupName;
        private bool _selected;
        private bool _isEnabled;

        /// <summary>ID（0始まり）</summary>
        public int ID { get; set; }

        /// <summary>エラー状態</summary>
        public AmpIconEnum StatusIcon
        {
            get { return _statusIcon; }
            set { SetProperty(ref _statusIcon, value); }
        }

        /// <summary>チャンネル表示（"CH-1" 等）</summary>
        public string ChannelNumber
        {
            get { return _channelNumber; }
            set { SetProperty(ref _channelNumber, value); }
        }

        /// <summary>チャンネルのラベル</summary>
        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }

        /// <summary>ラジオボタンのグループ名</summary>
        public string GroupName
        {
            get { return _groupName; }
            set { SetProperty(ref _groupName, value); }
        }

        /// <summary>
        /// 選択状態: becoming selected raises AmpSelected; setting the same value again does not.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Turning Selected off raises nothing, so owners hear about a change only from the
                // newly selected button.
                if (SetProperty(ref _selected, value) && value)
                {
                    // The event carries the ID as it is at this moment, so the owner must set ID
                    // before any selection happens.
                    AmpSelected?.Invoke(this, new AmpControlViewModelEventArgs { ID = ID });
                }
            }
        }

        /// <summary>操作可否</summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }

        /// <summary>チャンネル選択イベント</summary>
        public event EventHandler<AmpControlViewModelEventArgs> AmpSelected;

        public void Dispose()
        {
            // Dropping every handler releases the owners this view model refers to. After Dispose,
            // changes to Selected raise no event.
            AmpSelected = null;
            GC.SuppressFinalize(this);
        }
    }
}
