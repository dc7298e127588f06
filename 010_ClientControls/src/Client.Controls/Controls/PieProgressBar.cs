/*
 * A ProgressBar subclass that shows progress as an Expression Blend Arc, the template part
 * "PART_Arc", by animating its StartAngle. OnApplyTemplate finds the parts and starts the
 * animation once right away. Each later value change starts it again, but only after the arc has
 * been found. A bubbling Completed routed event is declared so containers can subscribe to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Controls.Controls
{
    /// <summary>
    /// 饼形进度条
    /// </summary>
    public class PieProgressBar : System.Windows.Controls.ProgressBar
    {
        FrameworkElement Indicator;
        /// <summary>
        /// This is null when the template has no "PART_Arc" of type Arc. In that case
        /// OnValueChanged skips the animation.
        /// </summary>
        Microsoft.Expression.Shapes.Arc Arc;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Indicator = this.Template.FindName("PART_Indicator", this) as FrameworkElement;
            Arc = this.Template.FindName("PART_Arc", this) as Microsoft.Expression.Shapes.Arc;
            //滑动效果动画
            GetBigSB();
        }

        /// <summary>
        /// 子路由事件-进度条动作完成事件
        /// </summary>
        public event RoutedEventHandler Completed
        {
            add { AddHandler(CompletedEvent, value); }
            remove { RemoveHandler(CompletedEvent, value); }
        }
        public static readonly RoutedEvent CompletedEvent = EventManager.RegisterRoutedEvent("Completed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PieProgressBar));

        /// <summary>
        /// 初始化加载滚动条
        /// </summary>
        private void RocketProgressBar_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            GetBigSB();
        }

        /// <summary>
        /// 滑动效果
        /// </summary>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // Value changes that happen before OnApplyTemplate leave Arc null, so they do nothing
            // here.
            if (Arc != null)
            {
                GetBigSB();
            }
        }

        /// <summary>
        /// 进度条 Storyboard
        /// </summary>
        private void GetBigSB()
        {
            // Value is treated as a 0..100 percentage of a full circle. 100 maps to 360 degrees,
            // 25 to 90 and 50 to 180, whatever Minimum and Maximum are.
            double end = Value * 3.6;
            Storyboard sb = new Storyboard();
            //它的作用为让动画与关键帧动画比率保持一致。
            DoubleAnimationUsingKeyFrames doubleAnimation = new DoubleAnimationUsingKeyFrames();

            //EasingDoubleKeyFrame 在变化值上带加速度效果
            doubleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame { Value = end, KeyTime = TimeSpan.FromSeconds(0.2) });
            sb.Children.Add(doubleAnimation);
            // The property path is built from the dependency property object, so no type-qualified
            // string is needed.
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(Microsoft.Expression.Shapes.Arc.StartAngleProperty));

            Storyboard.SetTarget(doubleAnimation, Arc);

            // Beginning a new storyboard on the same property replaces the running one. Quick
            // value changes therefore head from the current angle to the newest target.
            sb.Begin();
        }
    }
}
