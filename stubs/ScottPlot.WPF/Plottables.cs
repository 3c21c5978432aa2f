// Stand-in for ScottPlot.WPF 4.x (NuGet serves only ScottPlot 5, a different API): the plottables
// 004_View adds to a plot, with only the members it calls. Each draws itself as plain lines and marks.
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Color = System.Drawing.Color;

namespace ScottPlot.Plottable
{
    public interface IPlottable
    {
        bool IsVisible { get; set; }
    }

    public abstract class PlottableBase : IPlottable
    {
        public bool IsVisible { get; set; } = true;
        public Color Color { get; set; } = Color.Black;

        internal abstract void Render(DrawingContext dc, Plot plot);

        internal static Brush ToBrush(Color color) => new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));

        internal static Pen ToPen(Color color, double width, LineStyle style)
            => new Pen(ToBrush(color), width) { DashStyle = style == LineStyle.Dot ? DashStyles.Dot : DashStyles.Solid };

        internal static void DrawMarker(DrawingContext dc, Point at, MarkerShape shape, double size, Brush brush, double lineWidth)
        {
            bool open = shape == MarkerShape.openCircle;
            Brush fill = open ? null : brush;
            Pen pen = open ? new Pen(brush, lineWidth) : null;
            if (shape == MarkerShape.filledSquare)
            {
                dc.DrawRectangle(fill, pen, new Rect(at.X - size / 2, at.Y - size / 2, size, size));
            }
            else
            {
                dc.DrawEllipse(fill, pen, at, size / 2, size / 2);
            }
        }

        internal static FormattedText ToText(string text, Color color)
            => new FormattedText(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 12, ToBrush(color), 1.0);
    }

    public class ScatterPlot : PlottableBase
    {
        /// <summary>Ignore joins the points on either side of a NaN; Gap breaks the line there.</summary>
        public enum NanBehavior { Ignore, Gap }

        public ScatterPlot(double[] xs, double[] ys)
        {
            Update(xs, ys);
        }

        public double[] Xs { get; private set; }
        public double[] Ys { get; private set; }
        public float LineWidth { get; set; }
        public float MarkerSize { get; set; }
        public MarkerShape MarkerShape { get; set; }
        public LineStyle LineStyle { get; set; }
        /// <summary>
        /// This stub's NanBehavior has no throwing member, so NaN values default to Ignore, unlike
        /// ScottPlot 4, whose default Throw raises an exception for NaN data.
        /// </summary>
        public NanBehavior OnNaN { get; set; }

        public void Update(double[] xs, double[] ys)
        {
            Xs = xs;
            Ys = ys;
        }

        /// <summary>The point nearest to (x, y); xyRatio is X pixels per unit over Y pixels per unit.</summary>
        public (double x, double y, int index) GetPointNearest(double x, double y, double xyRatio = 1)
        {
            double[] xs = Xs, ys = Ys;
            int nearest = -1;
            double nearestDistance = double.PositiveInfinity;
            for (int i = 0; i < Math.Min(xs.Length, ys.Length); i++)
            {
                double dx = (xs[i] - x) * xyRatio, dy = ys[i] - y;
                // A NaN distance never compares smaller, so NaN points are skipped.
                if (dx * dx + dy * dy < nearestDistance)
                {
                    nearestDistance = dx * dx + dy * dy;
                    nearest = i;
                }
            }
            return nearest < 0 ? (double.NaN, double.NaN, -1) : (xs[nearest], ys[nearest], nearest);
        }

        internal override void Render(DrawingContext dc, Plot plot)
        {
            double[] xs = Xs, ys = Ys;
            Brush brush = ToBrush(Color);
            var line = new StreamGeometry();
            using (StreamGeometryContext ctx = line.Open())
            {
                bool open = false;
                for (int i = 0; i < Math.Min(xs.Length, ys.Length); i++)
                {
                    if (double.IsNaN(xs[i]) || double.IsNaN(ys[i]))
                    {
                        open &= OnNaN != NanBehavior.Gap;
                        continue;
                    }
                    Point at = plot.ToPixel(xs[i], ys[i]);
                    if (open)
                    {
                        ctx.LineTo(at, true, false);
                    }
                    else
                    {
                        ctx.BeginFigure(at, false, false);
                        open = true;
                    }
                    if (MarkerSize > 0)
                    {
                        DrawMarker(dc, at, MarkerShape, MarkerSize, brush, 1);
                    }
                }
            }
            if (LineWidth > 0)
            {
                dc.DrawGeometry(null, ToPen(Color, LineWidth, LineStyle), line);
            }
        }
    }

    /// <summary>A line across the whole plot at one position, which the mouse may drag when DragEnabled.</summary>
    public abstract class AxisLine : PlottableBase
    {
        public float LineWidth { get; set; } = 1;
        public LineStyle LineStyle { get; set; }
        public bool DragEnabled { get; set; }
        public double DragLimitMin { get; set; } = double.NegativeInfinity;
        public double DragLimitMax { get; set; } = double.PositiveInfinity;
        public bool PositionLabel { get; set; }
        public Color PositionLabelBackground { get; set; } = Color.Black;
        public bool PositionLabelOppositeAxis { get; set; }
        public Func<double, string> PositionFormatter { get; set; }

        internal abstract bool IsVertical { get; }
        internal abstract double Position { get; set; }

        /// <summary>Pixels between the line and a point.</summary>
        internal double PixelDistance(Plot plot, Point pixel)
        {
            Point at = plot.ToPixel(Position, Position);
            return IsVertical ? Math.Abs(at.X - pixel.X) : Math.Abs(at.Y - pixel.Y);
        }

        internal void DragTo(Plot plot, Point pixel)
        {
            (double x, double y) = plot.ToCoordinates(pixel);
            Position = Math.Max(DragLimitMin, Math.Min(DragLimitMax, IsVertical ? x : y));
        }

        internal override void Render(DrawingContext dc, Plot plot)
        {
            Point at = plot.ToPixel(Position, Position);
            dc.DrawLine(ToPen(Color, LineWidth, LineStyle),
                IsVertical ? new Point(at.X, 0) : new Point(0, at.Y),
                IsVertical ? new Point(at.X, plot.Height) : new Point(plot.Width, at.Y));
            if (PositionLabel)
            {
                FormattedText text = ToText(PositionFormatter?.Invoke(Position) ?? Position.ToString(CultureInfo.InvariantCulture), Color.White);
                // A vertical line is labelled at the bottom (top when opposite), a horizontal one at the left (right).
                Point corner = IsVertical
                    ? new Point(at.X - text.Width / 2, PositionLabelOppositeAxis ? 0 : plot.Height - text.Height)
                    : new Point(PositionLabelOppositeAxis ? plot.Width - text.Width : 0, at.Y - text.Height / 2);
                dc.DrawRectangle(ToBrush(PositionLabelBackground), null, new Rect(corner, new Size(text.Width, text.Height)));
                dc.DrawText(text, corner);
            }
        }
    }

    public class VLine : AxisLine
    {
        public double X { get; set; }
        internal override bool IsVertical => true;
        internal override double Position { get => X; set => X = value; }
    }

    public class HLine : AxisLine
    {
        public double Y { get; set; }
        internal override bool IsVertical => false;
        internal override double Position { get => Y; set => Y = value; }
    }

    public class MarkerPlot : PlottableBase
    {
        public double X { get; set; }
        public double Y { get; set; }
        public float MarkerSize { get; set; } = 5;
        public MarkerShape MarkerShape { get; set; }
        public float MarkerLineWidth { get; set; } = 1;

        internal override void Render(DrawingContext dc, Plot plot)
            => DrawMarker(dc, plot.ToPixel(X, Y), MarkerShape, MarkerSize, ToBrush(Color), MarkerLineWidth);
    }

    /// <summary>
    /// Only the color is kept here, and ToText always sets 12-point Segoe UI, unlike ScottPlot 4,
    /// whose label font also has a name, size and weight.
    /// </summary>
    public class LabelFont
    {
        public Color Color { get; set; } = Color.Black;
    }

    /// <summary>A text box beside a point.</summary>
    public class Tooltip : PlottableBase
    {
        public string Label { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public LabelFont Font { get; } = new LabelFont();
        public float LabelPadding { get; set; } = 5;
        public int ArrowSize { get; set; } = 5;

        /// <summary>
        /// Draws only the box, shifted right and up from the point by ArrowSize, with no arrow to
        /// the point, unlike the callout shape of ScottPlot 4.
        /// </summary>
        internal override void Render(DrawingContext dc, Plot plot)
        {
            Point at = plot.ToPixel(X, Y);
            FormattedText text = ToText(Label, Font.Color);
            var box = new Rect(at.X + ArrowSize, at.Y - ArrowSize - text.Height - 2 * LabelPadding,
                text.Width + 2 * LabelPadding, text.Height + 2 * LabelPadding);
            dc.DrawRectangle(ToBrush(Color), ToPen(BorderColor, 1, LineStyle.Solid), box);
            dc.DrawText(text, new Point(box.X + LabelPadding, box.Y + LabelPadding));
        }
    }
}
