using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace View.Settings.SimpleSetting.TrendGraph
{
    /// <summary>
    /// Trend and judgement plots of the simple setting; TrendGraphViewModel is set as DataContext
    /// by SimpleSettingViewModel.
    /// </summary>
    public partial class TrendGraph : UserControl
    {
        public TrendGraph()
        {
            InitializeComponent();
        }

        /// <summary>Hands the two plots to the view model (it sets them up once).</summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is TrendGraphViewModel vm)
            {
                vm.InitPlot(PlotTrend, PlotJudge);
            }
        }

        /// <summary>A dragged cursor or threshold line is taken over as the new value.</summary>
        private void Plot_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is TrendGraphViewModel vm)
            {
                vm.SetCursorPosition();
            }
        }
    }
}
