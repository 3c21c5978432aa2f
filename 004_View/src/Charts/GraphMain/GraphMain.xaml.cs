using System.Windows.Controls;

namespace View.Charts.GraphMain;

/// <summary>
/// GraphMain.xaml の相互作用ロジック
/// </summary>
public partial class GraphMain : UserControl
{
    /// <summary>
    /// Host control for the graph area; all behaviour is in GraphMainViewModel.
    /// </summary>
    public GraphMain()
    {
        InitializeComponent();
    }
}
