/*
 * A ProgressBar subclass that draws progress by animating the width of the template part
 * "PART_Indicator" to a share of the actual width of "PART_Track". OnApplyTemplate looks up the
 * parts and hooks Loaded. Loaded hides the "PART_tb" element unless ShowPercent is set, then runs
 * the first animation. After that, OnValueChanged rebuilds a 0.2-second storyboard for each new
 * Value once the track has been found.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Controls.Controls
{
    /// <summary>
    /// 普通进度条
    /// </summary>
    public class LineProgressBar : System.Windows.Controls.ProgressBar
    {
        /// <summary>
        /// These template parts stay null until a template is applied. Because the lookup uses
        /// "as", a part is also null if the template has no element of that name.
        /// </summary>
        FrameworkElement Indicator;
        FrameworkElement Track;
        FrameworkElement PART_tb;

        /// <summary>
        /// 是否显示百分数
        /// </summary>
        public bool ShowPercent { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Indicator = this.Template.FindName("PART_Indicator", this) as FrameworkElement;

            //背景色区域
            Track = this.Template.FindName("PART_Track", this) as FrameworkElement;
            PART_tb = this.Template.FindName("PART_tb", this) as FrameworkElement;

            // The first animation waits for Loaded because layout has to give the track an
            // ActualWidth first; before layout, ActualWidth is 0 and the computed width would be
            // 0.
            this.Loaded += RocketProgressBar_Loaded;
        }

        /// <summary>
        /// 子路由事件-进度条动作完成事件
        /// </summary>
        public event RoutedEventHandler Completed
        {
            add { AddHandler(CompletedEvent, value); }
            remove { RemoveHandler(CompletedEvent, value); }
        }
        public static readonly RoutedEvent CompletedEvent = EventManager.RegisterRoutedEvent("Completed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LineProgressBar));

        /// <summary>
        /// 初始化加载滚动条
        /// </summary>
        private void RocketProgressBar_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!ShowPercent)
            {
                // Hidden keeps the text's layout space, unlike Collapsed.
                PART_tb.Visibility = Visibility.Hidden;
            }
            GetBigSB();
        }

        /// <summary>
        /// 滑动效果
        /// </summary>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // Track is null until OnApplyTemplate runs, so a value set before the template is
            // applied (for example from XAML) skips the animation.
            if (Track != null)
            {
                GetBigSB();
            }
        }

        /// <summary>
        /// 进度条 Storyboard
        /// </summary>
        private void GetBigSB()
        {
            // Value is treated as a 0..100 percentage, whatever Minimum and Maximum are. For
            // example, Value 40 on a 300-pixel track gives percent 0.4 and toWidth 120.
            double percent = Value / 100;
            double toWidth = Track.ActualWidth * percent;

            // Each call builds a new storyboard whose single easing key frame moves the width from
            // its current value to toWidth over 0.2 seconds. By default, beginning a new
            // storyboard on the same property replaces the running one.
            Storyboard sb = new Storyboard();
            //它的作用为让动画与关键帧动画比率保持一致。
            DoubleAnimationUsingKeyFrames doubleAnimation = new DoubleAnimationUsingKeyFrames();

            //EasingDoubleKeyFrame 在变化值上带加速度效果
            doubleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame { Value = toWidth, KeyTime = TimeSpan.FromSeconds(0.2) });
            sb.Children.Add(doubleAnimation);
            // The animation targets Width directly and holds its end value, so the indicator keeps
            // toWidth after the 0.2 seconds.
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("(FrameworkElement.Width)"));
            Storyboard.SetTarget(doubleAnimation, Indicator);

            sb.Begin();
        }
    }
}
