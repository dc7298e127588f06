/*
 * Provides a headered content control whose IsExpanded property shows or hides the template part
 * "ExpandSite". The part's height is set to Element's ActualHeight minus 108, and expanding or
 * collapsing is animated on ScaleY unless CacheService.Current.IsZero makes it immediate. Expanded
 * or Collapsed is raised once the change finishes. While expanded, a resize of Element
 * recalculates the height and replays the scale-up. OnApplyTemplate must have run, and Element
 * must already be set, before IsExpanded changes take effect.
 */
using Client.Controls.Themes;
using Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Controls.Controls
{
    public class ExpanderEx : HeaderedContentControl
    {
        ContentPresenter ExpandSite;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // This is null if the template has no "ExpandSite" ContentPresenter. In that case
            // IsExpandedChanged ignores every change.
            ExpandSite = this.Template.FindName("ExpandSite", this) as ContentPresenter;

            // Element has to be assigned before the template is applied; otherwise this
            // subscription throws.
            Element.SizeChanged += Element_SizeChanged;
        }

        private void Element_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (IsExpanded)
            {
                // For example, an Element with ActualHeight 500 gives a height of 392. WPF rejects
                // negative heights, so Element needs to be at least 108 high.
                ExpandSite.Height = Element.ActualHeight-108;   //内容实际的高度-108
                Storyboard storyboard = ExpandScaleStoryboard(ExpandSite, 1);
                storyboard.Begin();
            }
          
        }

        private void ExpandSite_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        /// <summary>
        /// 展开
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Storyboard ExpandStoryboard(FrameworkElement target, double value)
        {
            Storyboard storyboard = new Storyboard();
            DoubleAnimationUsingKeyFrames Anim = new DoubleAnimationUsingKeyFrames();
            EasingDoubleKeyFrame easeDoubleKeyFrame = new EasingDoubleKeyFrame()
            {
                KeyTime = TimeSpanManager.TimeManger.Unit.KeyTimeD2,
                Value = value
            };
            Anim.KeyFrames.Add(easeDoubleKeyFrame);
            storyboard.Children.Add(Anim);
            Storyboard.SetTargetProperty(Anim, new PropertyPath("(FrameworkElement.Height)"));
            Storyboard.SetTarget(Anim, target);
            return storyboard;
        }

        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="target"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static Storyboard ExpandScaleStoryboard(FrameworkElement target, double value)
        {
            Storyboard storyboard = new Storyboard();
            DoubleAnimationUsingKeyFrames Anim = new DoubleAnimationUsingKeyFrames();
            EasingDoubleKeyFrame easeDoubleKeyFrame = new EasingDoubleKeyFrame()
            {
                KeyTime = TimeSpanManager.TimeManger.Unit.KeyTimeD2,
                Value = value
            };
            Anim.KeyFrames.Add(easeDoubleKeyFrame);
            storyboard.Children.Add(Anim);
            // Requires the target's RenderTransform to be a TransformGroup whose first child is a
            // ScaleTransform. Otherwise Begin fails to resolve the property path.
            Storyboard.SetTargetProperty(Anim, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)"));
            Storyboard.SetTarget(Anim, target);
            return storyboard;
        }

        public static readonly DependencyProperty ElementProperty = DependencyProperty.Register(
     "Element", typeof(FrameworkElement), typeof(ExpanderEx), new PropertyMetadata((PropertyChangedCallback)null));



        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(
         "IsExpanded", typeof(bool), typeof(ExpanderEx), new UIPropertyMetadata(false, new PropertyChangedCallback(IsExpandedChanged)));
        public static readonly RoutedEvent CollapsedEvent =
   EventManager.RegisterRoutedEvent("Collapsed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExpanderEx));
        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public FrameworkElement Element
        {
            get => (FrameworkElement)GetValue(ElementProperty);
            set => SetValue(ElementProperty, value);
        }

        public static readonly RoutedEvent ExpandedEvent =
   EventManager.RegisterRoutedEvent("Expanded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ExpanderEx));
        /// <summary>
        /// Called after IsExpanded changes. Expanding sets the height and makes the part visible,
        /// then either scales it to 1 or, when IsZero, raises Expanded immediately. Collapsing
        /// either scales to 0 and collapses the part when the animation ends, or, when IsZero,
        /// zeroes the height and collapses at once.
        /// </summary>
        public static void IsExpandedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var expander = d as ExpanderEx;
            // Changes made before the template is applied are dropped silently: nothing is shown,
            // hidden or raised.
            if (expander.ExpandSite is null)
            {
                return;
            }
            Storyboard storyboard = null;
            if ((bool)e.NewValue)         //展开
            {
                expander.ExpandSite.Visibility = System.Windows.Visibility.Visible;
                if(CacheService.Current.IsZero)
                {
                    expander.ExpandSite.Height = expander.Element.ActualHeight - 108;   //内容实际的高度-108
                    // By the time this callback runs, IsExpanded already holds the new value, so
                    // this raises Expanded.
                    RoutedEventArgs routedEventArgs = new RoutedEventArgs(expander.IsExpanded ? ExpandedEvent : CollapsedEvent);
                    expander.RaiseEvent(routedEventArgs);
                }
                else
                {
                    expander.ExpandSite.Height = expander.Element.ActualHeight - 108;   //内容实际的高度-108
                    storyboard = ExpandScaleStoryboard(expander.ExpandSite, 1);
                }
                
            }
            else                        //收起
            {
                // Keeps the part visible while it shrinks, so the scale-down animation can
                // actually be seen.
                expander.ExpandSite.Visibility = System.Windows.Visibility.Visible;
                if (CacheService.Current.IsZero)
                {
                    expander.ExpandSite.Height = 0;
                    expander.ExpandSite.Visibility = System.Windows.Visibility.Collapsed;
                    RoutedEventArgs routedEventArgs = new RoutedEventArgs(expander.IsExpanded ? ExpandedEvent : CollapsedEvent);
                    expander.RaiseEvent(routedEventArgs);
                }
                else
                {
                    // Only ScaleY is animated here. Height keeps its last value until the next
                    // expand sets it again.
                    storyboard = ExpandScaleStoryboard(expander.ExpandSite, 0);
                }
            }
            if (storyboard != null)
            {
                // Reads IsExpanded when the animation completes rather than when it starts. If the
                // value was toggled mid-animation, the visibility and the raised event follow the
                // current state.
                storyboard.Completed += (sender, e2) =>
                {
                    if (expander.ExpandSite is null)
                    {
                        return;
                    }
                    if (!expander.IsExpanded)
                    {
                        expander.ExpandSite.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    RoutedEventArgs routedEventArgs = new RoutedEventArgs(expander.IsExpanded ? ExpandedEvent : CollapsedEvent);
                    expander.RaiseEvent(routedEventArgs);
                };
            }
            // The storyboard is null in both IsZero branches, because those branches already
            // raised their event synchronously.
            storyboard?.Begin();
        }

        public event RoutedEventHandler Collapsed
        {
            add { AddHandler(CollapsedEvent, value); }
            remove { RemoveHandler(CollapsedEvent, value); }
        }

        public event RoutedEventHandler Expanded
        {
            add { AddHandler(ExpandedEvent, value); }
            remove { RemoveHandler(ExpandedEvent, value); }
        }

        public static readonly DependencyProperty ContainterProperty = DependencyProperty.Register(
                "Containter", typeof(FrameworkElement), typeof(ExpanderEx), new PropertyMetadata((PropertyChangedCallback)null));
        public FrameworkElement Containter
        {
            get => (FrameworkElement)GetValue(ContainterProperty);
            set => SetValue(ContainterProperty, value);
        }

        public static readonly DependencyProperty SelectedContentProperty = DependencyProperty.Register(
     "SelectedContent", typeof(string), typeof(ExpanderEx), new PropertyMetadata((PropertyChangedCallback)null));

        public string SelectedContent
        {
            get => (string)GetValue(SelectedContentProperty);
            set => SetValue(SelectedContentProperty, value);
        }
    }
}
