// Stand-in for the Blend SDK shapes Arc and RegularPolygon (Microsoft.Expression.Drawing, not served here): each draws its geometry in its bounds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Microsoft.Expression.Shapes
{
    /// <summary>A shape whose geometry is built for its arranged size, inset by half the stroke.</summary>
    public abstract class PrimitiveShape : Shape
    {
        protected override Size MeasureOverride(Size constraint) => new Size(StrokeThickness, StrokeThickness);

        protected override Size ArrangeOverride(Size finalSize) => finalSize;

        protected override Geometry DefiningGeometry
        {
            get
            {
                var bounds = new Rect(RenderSize);
                bounds.Inflate(-StrokeThickness / 2, -StrokeThickness / 2);
                return bounds.IsEmpty ? Geometry.Empty : CreateGeometry(bounds);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // This pen does not use StrokeDashArray, StrokeDashOffset, StrokeDashCap or
            // StrokeMiterLimit, so a dashed stroke draws solid here. A WPF Shape's own pen carries
            // those settings.
            var pen = Stroke == null ? null : new Pen(Stroke, StrokeThickness)
            {
                StartLineCap = StrokeStartLineCap,
                EndLineCap = StrokeEndLineCap,
                LineJoin = StrokeLineJoin
            };
            drawingContext.DrawGeometry(Fill, pen, DefiningGeometry);
        }

        protected abstract Geometry CreateGeometry(Rect bounds);

        /// <summary>The point at a given angle (degrees, 0 at the top, clockwise) on the ellipse of the rectangle, scaled by factor about its centre.</summary>
        internal static Point PointOnEllipse(Rect bounds, double angle, double factor = 1)
        {
            var radians = angle * Math.PI / 180;
            return new Point(bounds.X + bounds.Width / 2 * (1 + factor * Math.Sin(radians)),
                bounds.Y + bounds.Height / 2 * (1 - factor * Math.Cos(radians)));
        }
    }

    /// <summary>An arc of the ellipse in its bounds from StartAngle to EndAngle (degrees, 0 at the top, clockwise); a band ArcThickness wide when that is above 0.</summary>
    public class Arc : PrimitiveShape
    {
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register("StartAngle", typeof(double), typeof(Arc),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register("EndAngle", typeof(double), typeof(Arc),
            new FrameworkPropertyMetadata(90.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ArcThicknessProperty = DependencyProperty.Register("ArcThickness", typeof(double), typeof(Arc),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double StartAngle
        {
            get => (double)GetValue(StartAngleProperty);
            set => SetValue(StartAngleProperty, value);
        }

        public double EndAngle
        {
            get => (double)GetValue(EndAngleProperty);
            set => SetValue(EndAngleProperty, value);
        }

        public double ArcThickness
        {
            get => (double)GetValue(ArcThicknessProperty);
            set => SetValue(ArcThicknessProperty, value);
        }

        protected override Geometry CreateGeometry(Rect bounds)
        {
            // ArcThickness is always taken in pixels here. Blend's Arc can also read it as a
            // fraction of the radius when its ArcThicknessUnit is Percent.
            var thickness = Math.Min(ArcThickness, Math.Min(bounds.Width, bounds.Height) / 2);
            var inner = bounds;
            inner.Inflate(-thickness, -thickness);
            if (Math.Abs(EndAngle - StartAngle) >= 360)
            {
                return thickness <= 0
                    ? (Geometry)new EllipseGeometry(bounds)
                    : new GeometryGroup { FillRule = FillRule.EvenOdd, Children = { new EllipseGeometry(bounds), new EllipseGeometry(inner) } };
            }
            var figure = new PathFigure { StartPoint = PointOnEllipse(bounds, StartAngle), IsClosed = thickness > 0, IsFilled = thickness > 0 };
            figure.Segments.Add(ArcTo(bounds, StartAngle, EndAngle));
            if (thickness > 0)
            {
                figure.Segments.Add(new LineSegment(PointOnEllipse(inner, EndAngle), true));
                figure.Segments.Add(ArcTo(inner, EndAngle, StartAngle));
            }
            return new PathGeometry(new[] { figure });
        }

        private static ArcSegment ArcTo(Rect bounds, double from, double to)
        {
            return new ArcSegment(PointOnEllipse(bounds, to), new Size(bounds.Width / 2, bounds.Height / 2), 0, Math.Abs(to - from) > 180,
                to > from ? SweepDirection.Clockwise : SweepDirection.Counterclockwise, true);
        }
    }

    /// <summary>A regular polygon of PointCount corners in its bounds, first corner at the top; a star when InnerRadius (0..1) is below 1.</summary>
    public class RegularPolygon : PrimitiveShape
    {
        public static readonly DependencyProperty PointCountProperty = DependencyProperty.Register("PointCount", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(6.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty InnerRadiusProperty = DependencyProperty.Register("InnerRadius", typeof(double), typeof(RegularPolygon),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double PointCount
        {
            get => (double)GetValue(PointCountProperty);
            set => SetValue(PointCountProperty, value);
        }

        public double InnerRadius
        {
            get => (double)GetValue(InnerRadiusProperty);
            set => SetValue(InnerRadiusProperty, value);
        }

        protected override Geometry CreateGeometry(Rect bounds)
        {
            var star = InnerRadius != 1;
            var count = (int)PointCount * (star ? 2 : 1);
            var points = Enumerable.Range(0, count)
                .Select(i => PointOnEllipse(bounds, i * 360.0 / count, star && i % 2 == 1 ? InnerRadius : 1))
                .ToList();
            if (points.Count == 0) return Geometry.Empty;
            var figure = new PathFigure(points[0], new[] { new PolyLineSegment(points.Skip(1), true) }, true);
            return new PathGeometry(new[] { figure });
        }
    }
}
