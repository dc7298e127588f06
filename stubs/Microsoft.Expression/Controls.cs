// Stand-in for the Blend SDK's LineArrow, PathListBox and LayoutPath (Microsoft.Expression.Drawing/.Controls, not served here).
// LineArrow draws its geometry; PathListBox is a plain ListBox holding LayoutPaths (items are not laid out along a path).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Expression.Shapes;

namespace Microsoft.Expression.Controls
{
    /// <summary>A line from the top-left to the bottom-right corner of its bounds, with an arrow head at the end.</summary>
    public class LineArrow : PrimitiveShape
    {
        private const double ArrowSize = 10;

        protected override Geometry CreateGeometry(Rect bounds)
        {
            var start = bounds.TopLeft;
            var end = bounds.BottomRight;
            var back = start - end;
            if (back.Length > 0) back.Normalize();
            back *= ArrowSize;
            var turn = Matrix.Identity;
            turn.Rotate(30);
            var left = end + turn.Transform(back);
            turn.Rotate(-60);
            var right = end + turn.Transform(back);
            return new PathGeometry(new[]
            {
                new PathFigure(start, new[] { new LineSegment(end, true) }, false) { IsFilled = false },
                new PathFigure(left, new PathSegment[] { new LineSegment(end, true), new LineSegment(right, true) }, false) { IsFilled = false }
            });
        }
    }

    public class PathListBox : ListBox
    {
        private static readonly DependencyPropertyKey LayoutPathsPropertyKey = DependencyProperty.RegisterReadOnly("LayoutPaths",
            typeof(FreezableCollection<LayoutPath>), typeof(PathListBox), new PropertyMetadata(null));

        public static readonly DependencyProperty LayoutPathsProperty = LayoutPathsPropertyKey.DependencyProperty;

        public PathListBox()
        {
            SetValue(LayoutPathsPropertyKey, new FreezableCollection<LayoutPath>());
        }

        public FreezableCollection<LayoutPath> LayoutPaths => (FreezableCollection<LayoutPath>)GetValue(LayoutPathsProperty);
    }

    public sealed class LayoutPath : Animatable
    {
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start", typeof(double), typeof(LayoutPath), new PropertyMetadata(0.0));

        /// <summary>Where along the path the first item sits (0..1).</summary>
        public double Start
        {
            get => (double)GetValue(StartProperty);
            set => SetValue(StartProperty, value);
        }

        protected override Freezable CreateInstanceCore() => new LayoutPath();
    }
}
