/*
 * Snow and Sun are small adorner shapes built in code. Each constructor adds its shape and then
 * calls AdornerRotation.Bind, which gives the element a RotateTransform whose angle follows the
 * element's own AdornerAttched.Angle value. Setting that attached property on a Snow or Sun
 * therefore turns it around its centre.
 */
using Client.Controls.Attched;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Client.Controls.Controls.AdornerControls
{
    /// <summary>
    /// 雪的装饰：覆在元素上沿的一条积雪，按AdornerAttched.Angle旋转
    /// </summary>
    public class Snow : Grid
    {
        public Snow()
        {
            VerticalAlignment = VerticalAlignment.Top;
            Children.Add(new Rectangle { Height = 6, RadiusX = 3, RadiusY = 3, Fill = Brushes.White, Opacity = 0.9 });
            AdornerRotation.Bind(this);
        }
    }

    /// <summary>
    /// 太阳的装饰：元素右上角的一个太阳，按AdornerAttched.Angle旋转
    /// </summary>
    public class Sun : Grid
    {
        public Sun()
        {
            Children.Add(new Ellipse { Width = 16, Height = 16, Fill = Brushes.Orange, Stroke = Brushes.Gold, StrokeThickness = 2 });
            AdornerRotation.Bind(this);
        }
    }

    internal static class AdornerRotation
    {
        /// <summary>
        /// 元素绕中心旋转AdornerAttched.Angle度
        /// </summary>
        public static void Bind(FrameworkElement element)
        {
            var rotate = new RotateTransform();
            // The binding reads the attached property from the element itself, so later changes to
            // its Angle rotate it without rebuilding anything.
            BindingOperations.SetBinding(rotate, RotateTransform.AngleProperty,
                new Binding { Source = element, Path = new PropertyPath(AdornerAttched.AngleProperty) });
            // With origin (0.5, 0.5), an Angle of 90 turns the element about its centre rather
            // than its top-left corner.
            element.RenderTransformOrigin = new Point(0.5, 0.5);
            element.RenderTransform = rotate;
        }
    }
}
