using System.Windows.Controls;

namespace View.Common.Controls.AmpControl
{
    /// <summary>
    /// One channel button; AmpControlViewModel is set as DataContext by the owner.
    /// </summary>
    public partial class AmpControl : UserControl
    {
        public AmpControl()
        {
            InitializeComponent();
        }
    }
}
