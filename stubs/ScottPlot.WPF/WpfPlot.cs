// Stand-in for ScottPlot.WPF 4.x (NuGet serves only ScottPlot 5, a different API): the WPF chart
// control, with only the members 004_View calls. It draws the plottables over the data background
// (no axes, ticks or grid), pans the view with the left mouse button and drags lines that allow it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ScottPlot.Plottable;

namespace ScottPlot
{
    public class PlotConfiguration
    {
        public bool Pan { get; set; } = true;
        public bool Zoom { get; set; } = true;
        public bool DoubleClickBenchmark { get; set; }
        public bool LockHorizontalAxis { get; set; }
        public bool LockVerticalAxis { get; set; }
        internal List<(WpfPlot Control, bool Horizontal, bool Vertical)> LinkedControls { get; } = new List<(WpfPlot, bool, bool)>();

        /// <summary>Panning this plot copies its X (horizontal) and/or Y (vertical) limits to the other one.</summary>
        public void AddLinkedControl(WpfPlot plotControl, bool horizontal = true, bool vertical = true, bool layout = true)
        {
            LinkedControls.Add((plotControl, horizontal, vertical));
        }
    }

    public class WpfPlot : Control
    {
        private const double GRAB_PIXELS = 5;
        private Point? _pressedAt;
        private AxisLimits _pressedLimits;
        private AxisLine _draggedLine;

        public Plot Plot { get; } = new Plot();
        public PlotConfiguration Configuration { get; } = new PlotConfiguration();

        public void Refresh() => InvalidateVisual();

        /// <summary>The mouse position in axis units.</summary>
        public (double x, double y) GetMouseCoordinates() => Plot.ToCoordinates(Mouse.GetPosition(this));

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            Plot.Width = sizeInfo.NewSize.Width;
            Plot.Height = sizeInfo.NewSize.Height;
        }

        protected override void OnRender(DrawingContext dc)
        {
            var area = new Rect(RenderSize);
            // Filled even when transparent, so the whole area takes mouse input.
            dc.DrawRectangle(Plot.DataBackground is System.Drawing.Color c ? PlottableBase.ToBrush(c) : Brushes.Transparent, null, area);
            // While a caller holds the render lock the plot is half changed; its Refresh follows.
            if (!Plot.TryRenderLock())
            {
                return;
            }
            try
            {
                dc.PushClip(new RectangleGeometry(area));
                foreach (IPlottable plottable in Plot.GetPlottables())
                {
                    if (plottable is PlottableBase item && item.IsVisible)
                    {
                        item.Render(dc, Plot);
                    }
                }
                dc.Pop();
            }
            finally
            {
                Plot.RenderUnlock();
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            Point at = e.GetPosition(this);
            _draggedLine = Plot.GetPlottables().OfType<AxisLine>()
                .LastOrDefault(x => x.IsVisible && x.DragEnabled && x.PixelDistance(Plot, at) <= GRAB_PIXELS);
            if (_draggedLine == null && !Configuration.Pan)
            {
                return;
            }
            _pressedAt = at;
            _pressedLimits = Plot.GetAxisLimits();
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_pressedAt == null || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            Point at = e.GetPosition(this);
            if (_draggedLine != null)
            {
                _draggedLine.DragTo(Plot, at);
            }
            else
            {
                pan(at - _pressedAt.Value);
            }
            Refresh();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            ReleaseMouseCapture();
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            _pressedAt = null;
            _draggedLine = null;
        }

        /// <summary>Moves the view with the mouse by the given pixels since the button went down.</summary>
        private void pan(Vector moved)
        {
            double dx = -moved.X / Plot.XAxis.Dims.PxPerUnit, dy = moved.Y / Plot.YAxis.Dims.PxPerUnit;
            if (!Configuration.LockHorizontalAxis)
            {
                Plot.SetAxisLimitsX(_pressedLimits.XMin + dx, _pressedLimits.XMax + dx);
            }
            if (!Configuration.LockVerticalAxis)
            {
                Plot.SetAxisLimitsY(_pressedLimits.YMin + dy, _pressedLimits.YMax + dy);
            }
            AxisLimits limits = Plot.GetAxisLimits();
            foreach ((WpfPlot control, bool horizontal, bool vertical) in Configuration.LinkedControls)
            {
                if (horizontal)
                {
                    control.Plot.SetAxisLimitsX(limits.XMin, limits.XMax);
                }
                if (vertical)
                {
                    control.Plot.SetAxisLimitsY(limits.YMin, limits.YMax);
                }
                control.Refresh();
            }
        }
    }
}
