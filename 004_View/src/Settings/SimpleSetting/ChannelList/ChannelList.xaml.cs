/*
 * Code-behind for the channel list user control; on construction it only loads the layout defined
 * in XAML.
 */
using System.Windows.Controls;

namespace View.Settings.SimpleSetting.ChannelList
{
    /// <summary>
    /// 設定/簡易設定/ChannelList/ChannelList.xaml の相互作用ロジック
    /// </summary>
    public partial class ChannelList : UserControl
    {
        public ChannelList()
        {
            this.InitializeComponent();
        }
    }
}
