/*
 * Draws a Path's stroke on over time and erases it again by animating StrokeDashOffset. On load,
 * and again before every animation, CalcDashToHidden measures the path with GetProximateLength and
 * sets one dash and one gap, each as long as the whole stroke, offset so only the gap shows.
 * Setting Start to true (or AutoStart at load) runs Show, which animates the offset down to zero
 * after Delay. Setting Start to false runs Hide, which animates it back up. The Storyboard field
 * holds the current run so that its Completed handlers can fire the end commands and
 * CallBackStoryBoard.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Client.Common.Base;
using Client.Service.StaticService;
using Lib.Log;

namespace Client.Controls.Behaviors
{
    public class DrawPathBehavior : Behavior<Path>
    {
        public static readonly DependencyProperty AutoStartProperty =
            DependencyProperty.Register("AutoStart", typeof(bool), typeof(DrawPathBehavior),
                new PropertyMetadata(false));

        public static readonly DependencyProperty AutoEndProperty =
            DependencyProperty.Register("AutoEnd", typeof(bool), typeof(DrawPathBehavior),
                new PropertyMetadata(false));

        public static readonly DependencyProperty CallBackStoryBoardProperty =
            DependencyProperty.Register("CallBackStoryBoard", typeof(Storyboard), typeof(DrawPathBehavior),
                new PropertyMetadata(null));

        /// <summary>
        /// Passed to PrismAsyncHelper.DelayAction before Show begins its storyboard; Hide does not
        /// use it.
        /// </summary>
        public static readonly DependencyProperty DelayProperty =
            DependencyProperty.Register("Delay", typeof(double), typeof(DrawPathBehavior),
                new PropertyMetadata((double)0));

        /// <summary>
        /// Seconds the show animation lasts; the default 0 is treated as 2 seconds, and Hide always
        /// uses 2 seconds whatever this holds.
        /// </summary>
        public static readonly DependencyProperty DuringProperty =
            DependencyProperty.Register("During", typeof(double), typeof(DrawPathBehavior),
                new PropertyMetadata((double)0));

        /// <summary>
        ///     使用此开关打开动画效果
        /// </summary>
        public static readonly DependencyProperty StartProperty =
            DependencyProperty.Register("Start", typeof(bool), typeof(DrawPathBehavior),
                new PropertyMetadata(false,
                    (sender, e) =>
                    {
                        var owner = sender as DrawPathBehavior;
                        // A change made before the behavior is attached is ignored here;
                        // AssociatedObject_Loaded reads Start again, so a true value set early
                        // still starts the show.
                        if (owner.AssociatedObject == null) return;
                        // The new value is turned into text and parsed back, so only values whose
                        // ToString is "True" or "False" in any case are accepted.
                        if (Boolean.Parse(e.NewValue.ToString()))
                        {
                            owner.Show();
                        }
                        else
                        {
                            owner.Hide();
                        }
                    }));


        public static readonly DependencyProperty ShowEndCommandProperty =
            DependencyProperty.Register("ShowEndCommand", typeof(ICommand), typeof(DrawPathBehavior),
                new PropertyMetadata(null));

        public static readonly DependencyProperty HideEndCommandProperty =
            DependencyProperty.Register("HideEndCommand", typeof(ICommand), typeof(DrawPathBehavior),
                new PropertyMetadata(null));


        /// <summary>
        /// Replaced by a fresh Storyboard on every Show and Hide; the Completed handlers detach
        /// themselves through this field, so they act on whichever run was started last.
        /// </summary>
        private Storyboard Storyboard = new Storyboard();

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Hides the stroke before any animation runs, so the path does not render fully drawn
            // first.
            CalcDashToHidden();
            if (AutoStart || Start)
                Show();
        }

        /// <summary>
        /// Converts the measured length into stroke-thickness units, the unit WPF uses for dash
        /// arrays and offsets, and makes one dash and one gap of that size, offset so the gap
        /// covers the stroke. Example: a 200-unit path with StrokeThickness 2 gives 100, dash array
        /// {100, 100} and offset 100, so nothing shows; offset 0 shows the full stroke. Returns the
        /// value so the animations can use it as the hidden end.
        /// </summary>
        private double CalcDashToHidden()
        {
            var length = GetProximateLength(AssociatedObject.Data) / AssociatedObject.StrokeThickness;
            AssociatedObject.StrokeDashOffset = length;
            AssociatedObject.StrokeDashArray = new DoubleCollection { length, length };
            return length;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        /// <summary>
        ///     设置当加载完成的时候，自动开启动画效果，不然也可以通过Start来控制动画
        /// </summary>
        public bool AutoStart
        {
            get => (bool)GetValue(AutoStartProperty);
            set => SetValue(AutoStartProperty, value);
        }

        public bool AutoEnd
        {
            get => (bool)GetValue(AutoEndProperty);
            set => SetValue(AutoEndProperty, value);
        }

        /// <summary>
        ///     动画完成后的回调方法
        /// </summary>
        public Storyboard CallBackStoryBoard
        {
            get => (Storyboard)GetValue(CallBackStoryBoardProperty);
            set => SetValue(CallBackStoryBoardProperty, value);
        }

        /// <summary>
        ///     指定时间以后开始动画的延时间隔
        /// </summary>
        public double Delay
        {
            get => (double)GetValue(DelayProperty);
            set => SetValue(DelayProperty, value);
        }

        /// <summary>
        ///     指定动画持续多少秒
        /// </summary>
        public double During
        {
            get => (double)GetValue(DuringProperty);
            set => SetValue(DuringProperty, value);
        }

        /// <summary>
        ///     使用此开关打开动画效果
        /// </summary>
        public bool Start
        {
            get => (bool)GetValue(StartProperty);
            set => SetValue(StartProperty, value);
        }

        private void Show()
        {
            // Starting from a new Storyboard keeps the handlers attached to an earlier run with
            // that run.
            Storyboard = new Storyboard();
            Storyboard.Children.Add(InitShowAnimation(AssociatedObject));
            Storyboard.Completed += Show_Completed;
            // The storyboard is built at once but begun only after Delay; building it has already
            // called CalcDashToHidden, so the stroke stays hidden during the wait.
            PrismAsyncHelper.DelayAction(() => { Storyboard.Begin(); }, Delay);
        }

        private void Hide()
        {
            Storyboard = new Storyboard();
            Storyboard.Children.Add(InitHideAnimation(AssociatedObject));
            Storyboard.Completed += Hide_Completed;
            // Hide begins at once, with no delay.
            Storyboard.Begin();
        }

        /// <summary>
        /// Runs HideEndCommand with a null parameter, then detaches itself from the current
        /// Storyboard.
        /// </summary>
        private void Hide_Completed(object sender, EventArgs e)
        {
            if (HideEndCommand != null)
                HideEndCommand.Execute(null);
            Storyboard.Completed -= Hide_Completed;
        }

        /// <summary>
        /// Detaches first, then runs ShowEndCommand with a null parameter and starts
        /// CallBackStoryBoard so that another animation can follow the drawing. An exception from
        /// either is logged and not rethrown.
        /// </summary>
        private void Show_Completed(object sender, EventArgs e)
        {
            try
            {
                Storyboard.Completed -= Show_Completed;
                if (ShowEndCommand != null)
                    ShowEndCommand?.Execute(null);
                if (CallBackStoryBoard != null) CallBackStoryBoard?.Begin();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        #region 私有的方法

        /// <summary>
        /// Builds a two-key-frame animation of StrokeDashOffset, from the hidden length at 0 s down
        /// to 0 at the chosen duration, with QuarticEase in and out so the drawing starts and ends
        /// slowly.
        /// </summary>
        private DoubleAnimationUsingKeyFrames InitShowAnimation(Path path)
        {
            var propertyPath = "StrokeDashOffset";
            var doubleAnimationStoryboard = new DoubleAnimationUsingKeyFrames();
            // Calling CalcDashToHidden here also resets the path's dash array and offset, so a
            // show started in the middle of a hide still begins from fully hidden.
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(CalcDashToHidden(),
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));

            // Example: During 0 gives 2 s, and During 1.5 gives 1.5 s.
            var during = During == 0 ? 2 : During;
            // When CacheService.Current.IsZero is true, the duration is cut to 0.001 s and the
            // stroke appears almost at once.
            if (CacheService.Current.IsZero) during = 0.001;
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(during)),
                new QuarticEase { EasingMode = EasingMode.EaseInOut }));

            Storyboard.SetTargetProperty(doubleAnimationStoryboard, new PropertyPath(propertyPath));
            Storyboard.SetTarget(doubleAnimationStoryboard, path);
            return doubleAnimationStoryboard;
        }

        /// <summary>
        /// The reverse of the show animation: the offset goes from 0 (fully drawn) up to the hidden
        /// length over a fixed 2 s, with the same easing.
        /// </summary>
        private DoubleAnimationUsingKeyFrames InitHideAnimation(Path path)
        {
            var propertyPath = "StrokeDashOffset";
            var doubleAnimationStoryboard = new DoubleAnimationUsingKeyFrames();
            // The key frame at 0 s snaps the offset to 0, so a hide always starts from fully
            // drawn, even if a show was cut short.
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(CalcDashToHidden(),
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2)),
                new QuarticEase { EasingMode = EasingMode.EaseInOut }));

            Storyboard.SetTargetProperty(doubleAnimationStoryboard, new PropertyPath(propertyPath));
            Storyboard.SetTarget(doubleAnimationStoryboard, path);
            return doubleAnimationStoryboard;
        }

        /// <summary>
        /// Approximates the outline length by flattening curves into straight pieces, then summing
        /// the distances from each figure's start point through every point. Example: start (0,0)
        /// with polyline points (3,4) and (3,10) gives 5 + 6 = 11. Segment types other than
        /// PolyLineSegment and LineSegment add nothing.
        /// </summary>
        private double GetProximateLength(Geometry geometry)
        {
            double ProximateDistance(Point p1, Point p2)
            {
                return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
            }

            var pathGeometry = geometry.GetFlattenedPathGeometry();
            var length = 0.0;

            foreach (var figure in pathGeometry.Figures)
            {
                // Each figure restarts from its own StartPoint, so the jumps between figures are
                // not counted.
                var lastPoint = figure.StartPoint;
                foreach (var segment in figure.Segments)
                    if (segment is PolyLineSegment polyline)
                    {
                        foreach (var p in polyline.Points)
                        {
                            length += ProximateDistance(lastPoint, p);
                            lastPoint = p;
                        }
                    }
                    else
                    {
                        if (segment is LineSegment line)
                        {
                            length += ProximateDistance(lastPoint, line.Point);
                            lastPoint = line.Point;
                        }
                    }
            }

            return length;
        }

        #endregion

        #region 属性

        /// <summary>
        ///     显示动画完成后的回调命令
        /// </summary>
        public ICommand ShowEndCommand
        {
            get => (ICommand)GetValue(ShowEndCommandProperty);
            set => SetValue(ShowEndCommandProperty, value);
        }

        /// <summary>
        ///     隐藏动画完成后的回调命令
        /// </summary>
        public ICommand HideEndCommand
        {
            get => (ICommand)GetValue(HideEndCommandProperty);
            set => SetValue(HideEndCommandProperty, value);
        }

        #endregion
    }
}
