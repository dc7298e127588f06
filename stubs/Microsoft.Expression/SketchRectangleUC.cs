// Stand-in for SketchFlow's SketchRectangleUC (Microsoft.Expression.Prototyping.SketchControls, not served here):
// a plain UserControl that holds the corner Radius the client sets; it draws no sketch outline.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Expression.Prototyping.SketchControls
{
    public class SketchRectangleUC : UserControl
    {
        public static readonly DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(double), typeof(SketchRectangleUC), new PropertyMetadata(0.0));

        public double Radius
        {
            get => (double)GetValue(RadiusProperty);
            set => SetValue(RadiusProperty, value);
        }
    }
}
