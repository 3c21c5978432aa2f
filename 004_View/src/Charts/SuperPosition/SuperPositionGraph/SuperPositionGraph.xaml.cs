/*
 * Code-behind for a user control with three ScottPlot plots (measured, judgment and features) that
 * passes load and mouse events to the SuperPositionGraphViewModel held in DataContext. Loaded
 * hands the three plot controls to the view model, which sets them up once. The mouse handlers
 * then switch the drag cursor and ask the view model to move cursors, show a tooltip or track the
 * target point. Each handler that reads DataContext treats null as fatal and calls
 * App.AbnormalExit with "Class.Method"; a DataContext of another type makes the hard cast throw.
 * The check handlers block plot mouse input while the view model reports IsDrawing.
 */
namespace View.Charts.SuperPosition.SuperPositionGraph
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// SuperPositionGraph.xaml の相互作用ロジック
    /// </summary>
    public partial class SuperPositionGraph : UserControl
    {
        public SuperPositionGraph()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SuperPositionGraphViewModel vm = (SuperPositionGraphViewModel)DataContext;
            if (vm == null)
            {
                App.AbnormalExit(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            // InitPlot returns at once after its first successful run, so raising Loaded again
            // does not rebuild the plots.
            vm.InitPlot(plotMeas, plotJudg, plotFeatures);
        }

        private void plotMeas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Restores the control's own cursor, undoing the SizeAll cursor set when the button
            // went down.
            plotMeas.Cursor = this.Cursor;

            SuperPositionGraphViewModel vm = (SuperPositionGraphViewModel)DataContext;
            if (vm == null)
            {
                App.AbnormalExit(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }

            // Cursor positions are not taken while the view model is drawing; the cursor has
            // already been restored above either way.
            if (vm.IsDrawing)
            {
                return;
            }

            vm.SetCursorPosition();
        }

        private void plotMeas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            plotMeas.Cursor = System.Windows.Input.Cursors.SizeAll;
        }

        private void plotFeatures_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            plotFeatures.Cursor = System.Windows.Input.Cursors.SizeAll;
            SuperPositionGraphViewModel vm = (SuperPositionGraphViewModel)DataContext;
            if (vm == null)
            {
                App.AbnormalExit(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            // The tooltip is requested on button down, while the target point is updated on every
            // mouse move.
            vm.ShowToolTip();
        }

        private void plotFeatures_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            plotFeatures.Cursor = this.Cursor;
        }

        private void plotFeatures_MouseMove(object sender, MouseEventArgs e)
        {
            SuperPositionGraphViewModel vm = (SuperPositionGraphViewModel)DataContext;
            if (vm == null)
            {
                App.AbnormalExit(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }
            vm.ShowTargetPoint();
        }

        /// <summary>
        /// プロットセット使用可否チェック
        /// </summary>
        /// <param name="e"></param>
        private void plot_CheckMouseUse(object sender, MouseButtonEventArgs e)
        {
            // Marking the routed event handled stops later handlers on the route that do not ask
            // for handled events, so plot interaction is blocked while drawing.
            if (!canUseMouseInPlot())
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// プロットセット使用可否チェック
        /// </summary>
        /// <param name="e"></param>
        private void plot_CheckMouseUse(object sender, MouseEventArgs e)
        {
            if (!canUseMouseInPlot())
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Returns true only when a view model is present and not drawing; a null DataContext
        /// yields false after AbnormalExit has been requested.
        /// </summary>
        private bool canUseMouseInPlot()
        {
            bool canUseMouse = false;
            SuperPositionGraphViewModel vm = (SuperPositionGraphViewModel)DataContext;
            if (vm != null)
            {
                if (vm.IsDrawing == false)
                {
                    canUseMouse = true;
                }
            }
            else
            {
                App.AbnormalExit(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            return canUseMouse;
        }

        /// <summary>
        /// プロットセット使用不可（全て）
        /// </summary>
        /// <param name="e"></param>
        private void plot_SkipMouseUse(object sender, MouseButtonEventArgs e)
        {
            // Handled regardless of drawing state, so mouse input reaching this handler never
            // takes effect further along the route.
            e.Handled = true;
        }

        /// <summary>
        /// プロットセット使用不可（全て）
        /// </summary>
        /// <param name="e"></param>
        private void plot_SkipMouseUse(object sender, MouseEventArgs e)
        {
            e.Handled = true;
        }
    }
}
