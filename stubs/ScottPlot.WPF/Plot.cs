// Stand-in for ScottPlot.WPF 4.x (NuGet serves only ScottPlot 5, a different API): the plot model
// behind WpfPlot, with only the members 004_View calls. It keeps the axis limits and the list of
// plottables; ticks, grid, layout and styling are not drawn, so those settings have no effect.
using System.Threading;
using System.Windows;
using ScottPlot.Plottable;
using Color = System.Drawing.Color;

namespace ScottPlot
{
    public enum LineStyle { Solid, Dot }

    public enum MarkerShape { filledCircle, filledSquare, openCircle }

    /// <summary>Visible range of one plot, as read back by the callers.</summary>
    public readonly struct AxisLimits
    {
        public AxisLimits(double xMin, double xMax, double yMin, double yMax)
        {
            XMin = xMin;
            XMax = xMax;
            YMin = yMin;
            YMax = yMax;
        }

        public double XMin { get; }
        public double XMax { get; }
        public double YMin { get; }
        public double YMax { get; }
        public double XSpan => XMax - XMin;
        public double XCenter => (XMin + XMax) / 2;
        public double YCenter => (YMin + YMax) / 2;
    }

    public class AxisDims
    {
        private readonly Func<double> _pxPerUnit;

        internal AxisDims(Func<double> pxPerUnit)
        {
            _pxPerUnit = pxPerUnit;
        }

        /// <summary>Pixels per axis unit at the control's current size.</summary>
        public double PxPerUnit => _pxPerUnit();
    }

    public class AxisTicks
    {
        public float MajorTickLength { get; set; }
    }

    /// <summary>One axis: only its scale (Dims) is used; its tick and grid settings are not drawn.</summary>
    public class Axis
    {
        internal Axis(Func<double> pxPerUnit)
        {
            Dims = new AxisDims(pxPerUnit);
        }

        public AxisDims Dims { get; }
        public AxisTicks AxisTicks { get; } = new AxisTicks();

        /// <summary>
        /// These tick, grid and layout setters have empty bodies, so they change nothing here,
        /// unlike ScottPlot 4, where they restyle or reposition the axis.
        /// </summary>
        public void TickLabelStyle(Color? color = null, string fontName = null, float? fontSize = null) { }
        public void TickLabelFormat(Func<double, string> tickFormatter) { }
        public void TickMarkColor(Color majorColor, Color minorColor) { }
        public void ManualTickSpacing(double spacing) { }
        public void ManualTickPositions(double[] positions, string[] labels) { }
        public void MajorGrid(bool? enable = null, Color? color = null, float? lineWidth = null) { }
        public void MinorGrid(bool? enable = null, Color? color = null, float? lineWidth = null) { }
        public void Grid(bool enable) { }
        public void Ticks(bool enable) { }
        public void Layout(float? padding = null, float? minimumSize = null, float? maximumSize = null) { }
    }

    public class Plot
    {
        private readonly object _renderLock = new object();
        private readonly List<IPlottable> _plottables = new List<IPlottable>();
        private double _xMin = -10, _xMax = 10, _yMin = -10, _yMax = 10;

        public Plot()
        {
            // XAxis2 and YAxis2 are the same objects as XAxis and YAxis here, so the secondary
            // axes share one scale with the primary ones, unlike ScottPlot 4, where they are
            // separate axes.
            XAxis = XAxis2 = new Axis(() => Width / (_xMax - _xMin));
            YAxis = YAxis2 = new Axis(() => Height / (_yMax - _yMin));
        }

        public Axis XAxis { get; }
        public Axis XAxis2 { get; }
        public Axis YAxis { get; }
        public Axis YAxis2 { get; }

        /// <summary>Size of the data area in pixels, set by the control.</summary>
        internal double Width { get; set; }
        internal double Height { get; set; }
        internal Color? DataBackground { get; private set; }

        /// <summary>
        /// Only the data background is kept; the other colors are ignored here, unlike ScottPlot 4,
        /// which applies each given color.
        /// </summary>
        public void Style(Color? figureBackground = null, Color? dataBackground = null, Color? grid = null,
            Color? tick = null, Color? axisLabel = null, Color? titleLabel = null)
        {
            DataBackground = dataBackground ?? DataBackground;
        }

        /// <summary>
        /// Empty here, while ScottPlot 4 shows or hides and recolors the grid.
        /// </summary>
        public void Grid(bool? enable = null, Color? color = null, LineStyle? lineStyle = null) { }

        /// <summary>
        /// The axis indexes are ignored here, so every index reads and sets the one pair of limits,
        /// unlike ScottPlot 4, where each axis keeps its own.
        /// </summary>
        public AxisLimits GetAxisLimits(int xAxisIndex = 0, int yAxisIndex = 0) => new AxisLimits(_xMin, _xMax, _yMin, _yMax);

        public void SetAxisLimitsX(double xMin, double xMax, int xAxisIndex = 0)
        {
            _xMin = xMin;
            _xMax = xMax;
        }

        public void SetAxisLimitsY(double yMin, double yMax, int yAxisIndex = 0)
        {
            _yMin = yMin;
            _yMax = yMax;
        }

        /// <summary>Keeps the control from drawing while the caller changes the plot.</summary>
        public void RenderLock() => Monitor.Enter(_renderLock);

        public void RenderUnlock()
        {
            if (Monitor.IsEntered(_renderLock))
            {
                Monitor.Exit(_renderLock);
            }
        }

        internal bool TryRenderLock() => Monitor.TryEnter(_renderLock, 100);

        /// <summary>A copy of the plottables, so the caller may remove items while iterating it.</summary>
        public IPlottable[] GetPlottables()
        {
            lock (_plottables)
            {
                return _plottables.ToArray();
            }
        }

        public void Remove(IPlottable plottable)
        {
            lock (_plottables)
            {
                _plottables.Remove(plottable);
            }
        }

        private T add<T>(T plottable) where T : IPlottable
        {
            lock (_plottables)
            {
                _plottables.Add(plottable);
            }
            return plottable;
        }

        public ScatterPlot AddScatter(double[] xs, double[] ys, Color color, float lineWidth = 1, float markerSize = 5,
            MarkerShape markerShape = MarkerShape.filledCircle, LineStyle lineStyle = LineStyle.Solid)
            => add(new ScatterPlot(xs, ys) { Color = color, LineWidth = lineWidth, MarkerSize = markerSize, MarkerShape = markerShape, LineStyle = lineStyle });

        public VLine AddVerticalLine(double x, Color color, float width = 1, LineStyle style = LineStyle.Solid)
            => add(new VLine { X = x, Color = color, LineWidth = width, LineStyle = style });

        public HLine AddHorizontalLine(double y, Color color, float width = 1, LineStyle style = LineStyle.Solid)
            => add(new HLine { Y = y, Color = color, LineWidth = width, LineStyle = style });

        public MarkerPlot AddPoint(double x, double y) => add(new MarkerPlot { X = x, Y = y });

        public Tooltip AddTooltip(string label, double x, double y) => add(new Tooltip { Label = label, X = x, Y = y });

        internal Point ToPixel(double x, double y)
            => new Point((x - _xMin) * XAxis.Dims.PxPerUnit, (_yMax - y) * YAxis.Dims.PxPerUnit);

        internal (double x, double y) ToCoordinates(Point pixel)
            => (_xMin + pixel.X / XAxis.Dims.PxPerUnit, _yMax - pixel.Y / YAxis.Dims.PxPerUnit);
    }
}
