/*
 * Connects the three WpfPlot controls in this view (measured, difference and features) to the
 * MasterDiffGraphViewModel held in DataContext. On load, the three plots are passed to InitPlot.
 * The mouse handlers show the SizeAll cursor while the left button is held and put the control's
 * own cursor back on release. Releasing on the difference plot moves the view model's cursor
 * position. Pressing on the features plot shows a tooltip, and moving over it shows the target
 * point. A null DataContext calls App.AbnormalExit.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace View.Charts.Differnce.MasterDiffGraph
{
    /// <summary>
    /// MasterDiffGraph.xaml の相互作用ロジック
    /// </summary>
    public partial class MasterDiffGraph : UserControl
    {
        public MasterDiffGraph()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var vm = (MasterDiffGraphViewModel?)DataContext;
            if (vm == null)
            {
                App.AbnormalExit("MasterDiffGraph.UserControl_Loaded");
                return;
            }
            // InitPlot returns at once after its first successful run, so raising Loaded again
            // does not rebuild the plots.
            vm.InitPlot(plotMeas, plotDiff, plotFeatures);
        }

        private void plotMeas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            plotMeas.Cursor = Cursors.SizeAll;
        }

        private void plotMeas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The plot takes the UserControl's current cursor rather than a fixed arrow, so a
            // cursor set on the parent carries over.
            plotMeas.Cursor = this.Cursor;
        }

        private void plotDiff_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            plotDiff.Cursor = Cursors.SizeAll;
        }

        private void plotDiff_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            plotDiff.Cursor = this.Cursor;
            var vm = (MasterDiffGraphViewModel?)DataContext;
            if (vm == null)
            {
                App.AbnormalExit("MasterDiffGraph.plotDiff_MouseLeftButtonUp");
                return;
            }
            // While the view model is drawing, the cursor position is left unchanged, but the
            // cursor shape above is still restored.
            if (vm.IsDrawing)
            {
                return;
            }
            vm.SetCursorPosition();
        }

        private void plotFeatures_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            plotFeatures.Cursor = Cursors.SizeAll;
            var vm = (MasterDiffGraphViewModel?)DataContext;
            if (vm == null)
            {
                App.AbnormalExit("MasterDiffGraph.plotFeatures_MouseLeftButtonDown");
                return;
            }
            vm.ShowToolTip();
        }

        private void plotFeatures_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            plotFeatures.Cursor = this.Cursor;
        }

        private void plotFeatures_MouseMove(object sender, MouseEventArgs e)
        {
            var vm = (MasterDiffGraphViewModel?)DataContext;
            if (vm == null)
            {
                App.AbnormalExit("MasterDiffGraph.plotFeatures_MouseMove");
                return;
            }
            vm.ShowTargetPoint();
        }

        private void plot_CheckMouseUse(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled means later handlers on the route that do not listen for
            // handled events skip it, so the plots ignore the mouse while a draw is in progress.
            if (this.canUseMouseInPlot() == false)
            {
                e.Handled = true;
            }
        }

        private void plot_CheckMouseUse(object sender, MouseEventArgs e)
        {
            if (this.canUseMouseInPlot() == false)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns true only when a view model exists and IsDrawing is false. With no view model it
        /// calls AbnormalExit and still returns false.
        /// </summary>
        private bool canUseMouseInPlot()
        {
            bool ret = false;
            var vm = (MasterDiffGraphViewModel?)DataContext;
            if (vm != null)
            {
                if (vm.IsDrawing == false)
                {
                    ret = true;
                }
            }
            else
            {
                App.AbnormalExit("MasterDiffGraph.canUseMouseInPlot");
            }
            return ret;
        }

        private void plot_SkipMouseUse(object sender, MouseButtonEventArgs e)
        {
            // Unlike plot_CheckMouseUse, this swallows every event it receives, whatever the
            // drawing state.
            e.Handled = true;
        }

        private void plot_SkipMouseUse(object sender, MouseEventArgs e)
        {
            e.Handled = true;
        }
    }
}
