/*
 * Two helpers on FrameworkElement: one forwards to AnimationHelper for a scale storyboard, and the
 * other tests the mouse position against the element's bounds.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Client.Controls.Extensions
{
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// 元素横向缩放到value的动画（AnimationHelper.ExpandScaleStoryboard）
        /// </summary>
        public static Storyboard ExpandScaleStoryboard(this FrameworkElement target, double value)
        {
            return AnimationHelper.AnimationHelper.ExpandScaleStoryboard(target, value);
        }

        /// <summary>
        /// 鼠标是否在元素的范围内
        /// </summary>
        public static bool IsMouseIn(this FrameworkElement element)
        {
            var point = Mouse.GetPosition(element);
            // Bounds are inclusive and measured in element coordinates, so with ActualWidth 100 a
            // point at X = 100 still counts as inside.
            return point.X >= 0 && point.Y >= 0 && point.X <= element.ActualWidth && point.Y <= element.ActualHeight;
        }
    }
}
