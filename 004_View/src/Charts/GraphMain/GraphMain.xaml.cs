/*
 * Shows in GraphHost the graph view that the GraphMainViewModel in DataContext selects through
 * GraphContent. On each DataContext change the handler moves from the old view model to the new
 * one and refreshes the host. Later GraphContent changes refresh it again.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace View.Charts.GraphMain;

/// <summary>
/// GraphMain.xaml の相互作用ロジック
/// </summary>
public partial class GraphMain : UserControl
{
    public GraphMain()
    {
        InitializeComponent();
        DataContextChanged += GraphMain_DataContextChanged;
    }

    /// <summary>
    /// Follows GraphContent of the view model, so the chosen graph view is shown.
    /// </summary>
    private void GraphMain_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is GraphMainViewModel oldVm)
        {
            oldVm.PropertyChanged -= ViewModel_PropertyChanged;
        }
        if (e.NewValue is GraphMainViewModel newVm)
        {
            newVm.PropertyChanged += ViewModel_PropertyChanged;
        }
        showGraph();
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(GraphMainViewModel.GraphContent))
        {
            showGraph();
        }
    }

    private void showGraph()
    {
        var vm = DataContext as GraphMainViewModel;
        // A DataContext of another type or a null GraphContent empties the host; an unknown key
        // also yields null from GetGraphView.
        GraphHost.Content = (vm == null || vm.GraphContent == null) ? null : vm.GetGraphView(vm.GraphContent);
    }
}
