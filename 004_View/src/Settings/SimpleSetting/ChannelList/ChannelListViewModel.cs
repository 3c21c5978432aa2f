/*
 * Builds one AmpControl view and a matching AmpControlViewModel for each amplifier channel and
 * keeps them in two parallel lists. Together they act like a radio group: when any child reports a
 * selection, every child's Selected flag is recomputed so only that ID stays selected, and the
 * choice is re-raised as AmpSelected with a 1-based amp ID. Init fills the lists and may be called
 * again, because it first detaches and disposes the previous children. IsEnable pushes its value
 * to every child, so the whole list can be locked while a graph is drawn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using View.Common.Lib;
using View.Common.BaseClass;
using View.Common.Controls.AmpControl;
using SJ144_NewSmartPC.Model.ChartSettings;
namespace View.Settings.SimpleSetting.ChannelList
{
    /// <summary>
    /// AMP選択イベント引数
    /// </summary>
    public class AmpSelectEventArgs : EventArgs
    {
        /// <summary> 選択されたAMP ID </summary>
        public int AmpID { get; set; }
    }

    public class ChannelListViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Views bound, by position, to the entries of _ampControlVMList; a UI can bind to this
        /// collection to show the channel buttons.
        /// </summary>
        public ObservableCollection<AmpControl> AmpControlList { get; set; }
        private List<AmpControlViewModel> _ampControlVMList;

        private bool _isEnable;
        /// <summary>
        /// Setting this cascades to every existing child view model, and children created later by
        /// Init copy the current value, so calling Init and setting IsEnable in either order gives
        /// the same result.
        /// </summary>
        public bool IsEnable
        {
            get { return this._isEnable; }
            set
            {
                this._isEnable = value;
                foreach (AmpControlViewModel amp in this._ampControlVMList)
                {
                    amp.IsEnabled = value;
                }
            }
        }

        public ChannelListViewModel()
        {
            this._ampControlVMList = new List<AmpControlViewModel>();
            this.AmpControlList = new ObservableCollection<AmpControl>();
            // Runs after the list is created because the setter iterates it; the list starts
            // enabled.
            this.IsEnable = true;
        }

        /// <summary>
        /// Numbers the entries CH-1 to CH-ampNum with IDs 0 to ampNum-1, so
        /// trendSettings.CHSettings must have at least ampNum entries. The entry whose 1-based
        /// position equals CHDisplay starts selected: with CHDisplay 3 and ampNum 4, only ID 2 is
        /// selected, and if CHDisplay is outside 1..ampNum none is.
        /// </summary>
        public void Init(int ampNum, TrendSettings trendSettings)
        {
            this.clearAmpControl();

            for (int i = 1; i <= ampNum; i++)
            {
                AmpControlViewModel ampVm = new AmpControlViewModel
                {
                    StatusIcon = View.Common.Controls.AmpControl.AmpIconEnum.None,
                    ID = i - 1,
                    ChannelNumber = "CH-" + i,
                    Label = trendSettings.CHSettings[i - 1].CHLabel,
                    GroupName = "AmpSelect",
                    Selected = (trendSettings.CHDisplay == i),
                    IsEnabled = this.IsEnable
                };
                // Every child reports back here so the selection can be made exclusive.
                ampVm.AmpSelected += this.SelectAmpChangedEventReached;
                this._ampControlVMList.Add(ampVm);

                // Each view binds to the view model just added, which keeps both lists aligned by
                // index.
                AmpControl ampControl = new AmpControl()
                {
                    DataContext = this._ampControlVMList.Last()
                };
                this.AmpControlList.Add(ampControl);
            }
        }

        /// <summary>
        /// Detaches the views from their view models before clearing, then unsubscribes and
        /// disposes each child view model, so old children no longer call back into this instance
        /// after a rebuild.
        /// </summary>
        private void clearAmpControl()
        {
            // まずは参照を解除する
            foreach (AmpControl ampControl in this.AmpControlList)
            {
                ampControl.DataContext = null;
            }
            this.AmpControlList.Clear();
            foreach (AmpControlViewModel ampVm in this._ampControlVMList)
            {
                ampVm.AmpSelected -= this.SelectAmpChangedEventReached;
                ampVm.Dispose();
            }
            this._ampControlVMList.Clear();
        }

        /// <summary>
        /// Marks only the child whose zero-based ID matches as selected, then raises AmpSelected
        /// with that ID plus one, so child ID 0 produces AmpID 1. Exceptions are logged and
        /// swallowed, so a failure does not propagate to the child that raised the event.
        /// </summary>
        private void SelectAmpChangedEventReached(object sender, View.Common.Controls.AmpControl.AmpControlViewModelEventArgs e)
        {
            try
            {
                foreach (AmpControlViewModel amp in this._ampControlVMList)
                {
                    amp.Selected = (amp.ID == e.ID);
                }
                AmpSelectEventArgs ampSelectEventArgs = new AmpSelectEventArgs
                {
                    AmpID = e.ID + 1
                };
                this.OnAmpSelected(ampSelectEventArgs);
            }
            catch (Exception exp)
            {
                MiscLibrary.OutputExceptionError(exp);
            }
        }

        public event EventHandler<AmpSelectEventArgs> AmpSelected;

        protected virtual void OnAmpSelected(AmpSelectEventArgs e)
        {
            if (this.AmpSelected != null)
            {
                this.AmpSelected(this, e);
            }
        }

        /// <summary>
        /// Releases the children only once; afterwards both lists are null, so Init and the
        /// IsEnable setter must not be called again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposedValue)
            {
                if (disposing)
                {
                    foreach (AmpControl ampControl in this.AmpControlList)
                    {
                        ampControl.DataContext = null;
                    }
                    this.AmpControlList.Clear();
                    this.AmpControlList = null;
                    foreach (AmpControlViewModel ampVm in this._ampControlVMList)
                    {
                        ampVm.Dispose();
                    }
                    this._ampControlVMList.Clear();
                    this._ampControlVMList = null;
                }
                this._disposedValue = true;
            }
        }

        #region IDisposable Support
        private bool _disposedValue; // 重複する呼び出しを検出するには
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
