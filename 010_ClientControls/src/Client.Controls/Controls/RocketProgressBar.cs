/*
 * A ProgressBar subclass that moves a "rocket" item along a layout path and then adjusts a fill
 * element on each value change. OnApplyTemplate resolves the track, the PathListBox named
 * "pathListBox" and the "fillBack" element. Once the track is found, OnValueChanged calls
 * GetRocketSB, which builds two storyboards. The first moves the item along its path, and from
 * Value 70 upward also shrinks it. The second changes fillBack's height and starts only when the
 * first completes, which is also where Completed is raised at 100. BuildDouleKeyFrames and
 * BuildKeyFrame are the helpers that assemble those animations.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Controls.Controls
{
    /// <summary>
    /// 火箭式进度条
    /// </summary>
    public class RocketProgressBar : System.Windows.Controls.ProgressBar
    {
        FrameworkElement Indicator;
        FrameworkElement Track;
        /// <summary>
        /// Its first LayoutPath's Start and the ScaleX/ScaleY of its RenderTransform are animated.
        /// The template must therefore give it a TransformGroup whose first child is a
        /// ScaleTransform.
        /// </summary>
        FrameworkElement PathListBox;
        /// <summary>
        /// Its height is animated to percent × 200. For example, Value 50 gives 100 and Value 100
        /// gives 200, whatever size the control has.
        /// </summary>
        FrameworkElement FillBack;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Indicator = this.Template.FindName("PART_Indicator", this) as FrameworkElement;

            //背景色区域
            Track = this.Template.FindName("PART_Track", this) as FrameworkElement;

            //Path小球
            PathListBox = this.Template.FindName("pathListBox", this) as FrameworkElement;

            //进度条扩展区
            FillBack = this.Template.FindName("fillBack", this) as FrameworkElement;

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
        public static readonly RoutedEvent CompletedEvent = EventManager.RegisterRoutedEvent("Completed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RocketProgressBar));

        /// <summary>
        /// 初始化加载滚动条
        /// </summary>
        private void RocketProgressBar_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 滑动效果
        /// </summary>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            // Track doubles as the sign that the template has been applied. Value changes before
            // that, such as from XAML, animate nothing.
            if (Track != null)
            {
                GetRocketSB();
            }
        }

        /// <summary>
        /// 进度条 Storyboard
        /// </summary>
        private void GetBigSB()
        {
            // This works the same way as the width animation in LineProgressBar: at Value 25 with
            // a 400-pixel track, Indicator moves to width 100 over 0.2 seconds.
            double percent = Value / 100;
            double toWidth = Track.ActualWidth * percent;

            Storyboard sb = new Storyboard();
            //它的作用为让动画与关键帧动画比率保持一致。
            DoubleAnimationUsingKeyFrames doubleAnimation = new DoubleAnimationUsingKeyFrames();

            //EasingDoubleKeyFrame 在变化值上带加速度效果
            doubleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame { Value = toWidth, KeyTime = TimeSpan.FromSeconds(0.2) });
            sb.Children.Add(doubleAnimation);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("(FrameworkElement.Width)"));

            Storyboard.SetTarget(doubleAnimation, Indicator);

            sb.Begin();
        }

        /// <summary>
        /// 火箭
        /// </summary>
        private void GetRocketSB()
        {
            // percent runs 0..1 for Value 0..100. Only exactly 1 leads to the Completed event
            // below.
            double percent = Value / 100;

            //复原绿色条
            Storyboard StoryboardFillBack = new Storyboard();
            // This storyboard is only built here. It begins in sb's Completed handler, so the
            // height change follows the 0.5-second rocket movement.
            DoubleAnimationUsingKeyFrames FillBackAnimation = BuildDouleKeyFrames(
                StoryboardFillBack, FillBack, new PropertyPath("(FrameworkElement.Height)"),
                BuildKeyFrame(percent * 200, 0.5));

            // The path "(0)[0].(1)" resolves to LayoutPaths[0].Start. Animating it to percent
            // places the item at that fraction of the first path, so Value 30 gives 0.3.
            Storyboard sb = new Storyboard();
            //小球改变当前位置
            DoubleAnimationUsingKeyFrames changeRocketStart = BuildDouleKeyFrames(
                sb, PathListBox, new PropertyPath("(0)[0].(1)", Microsoft.Expression.Controls.PathListBox.LayoutPathsProperty, Microsoft.Expression.Controls.LayoutPath.StartProperty),
                BuildKeyFrame(percent, 0.5));

            // From 70 upward both scale factors go to (1 − percent) × 3. That gives 0.9 at 70,
            // 0.45 at 85 and 0 at 100, so the rocket has shrunk away when progress is full.
            if (Value >= 70)
            {
                var changeRocketSizeY = BuildDouleKeyFrames(
                    sb, PathListBox, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)"),
                    BuildKeyFrame((1 - percent) * 3, 0.5));
                var changeRocketSizeX = BuildDouleKeyFrames(
                    sb, PathListBox, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)"),
                    BuildKeyFrame((1 - percent) * 3, 0.5));
            }

            // The handler captures this call's percent, so each storyboard's completion judges the
            // value it was built for.
            sb.Completed += (sender, e) =>
            {
                StoryboardFillBack?.Begin();

                // The comparison is exact: Value 100 raises Completed, while 99.9 does not.
                if (percent == 1 && CompletedEvent != null)
                {
                    //执行子控件事件委托，事件可以让子窗体订阅
                    RoutedEventArgs routedEventArgs = new RoutedEventArgs
                    {
                        RoutedEvent = RocketProgressBar.CompletedEvent,
                        Source = this
                    };
                    // The event bubbles from this control up the element tree to handlers attached
                    // through Completed.
                    this.RaiseEvent(routedEventArgs);
                }
            };
            sb.Begin();
        }

        /// <summary>
        /// 创建KeyFrame集合
        /// </summary>
        /// <param name="percent">百分比</param>
        /// <param name="Storyboard">需要应用动画的故事板</param>
        private void BuildKeyFrames(double percent, Storyboard Storyboard)
        {
            // Adds one 0.5-second key frame that moves the first layout path's Start of
            // PathListBox to percent. This is the same animation GetRocketSB builds with
            // BuildDouleKeyFrames.
            DoubleAnimationUsingKeyFrames changeRocketStart = new DoubleAnimationUsingKeyFrames();

            changeRocketStart.KeyFrames.Add(new EasingDoubleKeyFrame { Value = percent, KeyTime = TimeSpan.FromSeconds(0.5) });
            Storyboard.Children.Add(changeRocketStart);
            Storyboard.SetTargetProperty(changeRocketStart, new PropertyPath("(0)[0].(1)", Microsoft.Expression.Controls.PathListBox.LayoutPathsProperty, Microsoft.Expression.Controls.LayoutPath.StartProperty));
            Storyboard.SetTarget(changeRocketStart, PathListBox);
        }

        /// <summary>
        /// 创建DoubleKeyFrames
        /// </summary>
        /// <param name="Storyboard">Storyboard</param>
        /// <param name="target">作用的 FrameworkElement 对象</param>
        /// <param name="propertyPath">设置属性路径</param>
        /// <param name="frames">帧</param>
        /// <returns>动画</returns>
        private DoubleAnimationUsingKeyFrames BuildDouleKeyFrames(Storyboard Storyboard, FrameworkElement target, PropertyPath propertyPath, params EasingDoubleKeyFrame[] frames)
        {
            // Key frames are added in array order. Each frame carries its own KeyTime, so that
            // time, not the order, fixes when its value is reached.
            var changeRocketStart = new DoubleAnimationUsingKeyFrames();
            frames.ToList().ForEach(frame =>
            {
                changeRocketStart.KeyFrames.Add(frame);
            });
            // The parameter has the same name as its type, so C# still resolves
            // Storyboard.SetTargetProperty and SetTarget to the static methods.
            // Storyboard.Children refers to the passed instance.
            Storyboard.SetTargetProperty(changeRocketStart, propertyPath);
            Storyboard.SetTarget(changeRocketStart, target);
            Storyboard.Children.Add(changeRocketStart);
            return changeRocketStart;
        }

        /// <summary>
        /// 创建帧
        /// </summary>
        /// <param name="value">帧动画终值</param>
        /// <param name="time">时间</param>
        /// <returns>EasingDoubleKeyFrame</returns>
        private EasingDoubleKeyFrame BuildKeyFrame(double value, double time = 0.3)
        {
            // The default time is 0.3 seconds. Every caller here passes 0.5 explicitly.
            return new EasingDoubleKeyFrame { Value = value, KeyTime = TimeSpan.FromSeconds(time) };
        }
    }
}
