/*
 * Content control that animates every content change. OnContentChanged moves the new content to an
 * offset with a TranslateTransform, animates X and Y back to zero, and fades opacity from 0 to 1.
 * All three animations take 0.3 seconds. When the fade completes, the control raises the bubbling
 * TransitionEnd routed event so a parent can react once the new content has settled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Client.Common.Transition
{
    /// <summary>
    /// 内容切换时新内容从Direction一侧移入并淡入，结束后引发TransitionEnd
    /// </summary>
    public class TransitionPresenter : ContentControl
    {
        public static readonly RoutedEvent TransitionEndEvent = EventManager.RegisterRoutedEvent(
            nameof(TransitionEnd), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TransitionPresenter));

        /// <summary>
        /// Defaults to NONE, which gives a fade with no slide.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register(
            nameof(Direction), typeof(RotateDirection), typeof(TransitionPresenter), new PropertyMetadata(RotateDirection.NONE));

        private static readonly Duration TransitionDuration = new Duration(TimeSpan.FromSeconds(0.3));

        public event RoutedEventHandler TransitionEnd
        {
            add { AddHandler(TransitionEndEvent, value); }
            remove { RemoveHandler(TransitionEndEvent, value); }
        }

        public RotateDirection Direction
        {
            get { return (RotateDirection)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // The offset is one full width or height, e.g. LEFT at an ActualWidth of 400 starts at
            // X = -400. Before the first layout ActualWidth is 0, so nothing slides.
            var offset = new TranslateTransform(
                Direction == RotateDirection.LEFT ? -ActualWidth : Direction == RotateDirection.RIGHT ? ActualWidth : 0,
                Direction == RotateDirection.DOWN ? ActualHeight : 0);
            // This replaces any RenderTransform set elsewhere on the control.
            RenderTransform = offset;
            offset.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(0, TransitionDuration));
            offset.BeginAnimation(TranslateTransform.YProperty, new DoubleAnimation(0, TransitionDuration));

            // The fade starts from 0 each time, so a content change during a running transition
            // restarts it.
            var fade = new DoubleAnimation(0, 1, TransitionDuration);
            fade.Completed += (sender, e) => RaiseEvent(new RoutedEventArgs(TransitionEndEvent, this));
            BeginAnimation(OpacityProperty, fade);
        }
    }
}
