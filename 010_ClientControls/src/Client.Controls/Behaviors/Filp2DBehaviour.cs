/*
 * Flips between two children of a Panel by squeezing their horizontal scale. When the panel loads,
 * the children at index 1 and 2 are stored in FirstChild and SecondChild. Toggling ToFilp then
 * runs a 0.4 s storyboard: one child's ScaleX shrinks to 0 during the first 0.2 s, and the other's
 * grows during the next 0.2 s. Both children need a TransformGroup RenderTransform whose first
 * entry is a ScaleTransform, since that is what the animations target.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace Client.Controls.Behaviors
{
    public class Filp2DBehaviour:Behavior<Panel>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Index 0 is not used by this behavior; a child that is not a FrameworkElement leaves
            // its property null, and flipping is then skipped.
            this.FirstChild = AssociatedObject.Children[1] as FrameworkElement;
            this.SecondChild = AssociatedObject.Children[2] as FrameworkElement;
            // Only a true ToFilp is applied at load; false leaves both children as the markup lays
            // them out.
            if (this.ToFilp && this.FirstChild != null && this.SecondChild != null) ToFilpActionTrue();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // With both children cleared, later ToFilp changes return early in the property
            // callback.
            this.FirstChild = null;
            this.SecondChild = null;
        }


        public static readonly DependencyProperty FirstChildProperty =
            DependencyProperty.Register("FirstChild", typeof(FrameworkElement), typeof(Filp2DBehaviour),
                new PropertyMetadata(null));

        public FrameworkElement FirstChild
        {
            get => (FrameworkElement)GetValue(FirstChildProperty);
            set => SetValue(FirstChildProperty, value);
        }

        public static readonly DependencyProperty SecondChildProperty =
            DependencyProperty.Register("SecondChild", typeof(FrameworkElement), typeof(Filp2DBehaviour),
                new PropertyMetadata(null));

        public FrameworkElement SecondChild
        {
            get => (FrameworkElement)GetValue(SecondChildProperty);
            set => SetValue(SecondChildProperty, value);
        }

        public static readonly DependencyProperty ToFilpProperty =
            DependencyProperty.Register("ToFilp", typeof(bool), typeof(Filp2DBehaviour),
                new PropertyMetadata(false, (sen, arg) =>
                {
                    // The new value is parsed from its ToString text.
                    var newValue = Boolean.Parse(arg.NewValue.ToString());
                    var behavior = sen as Filp2DBehaviour;
                    // Changes made before Loaded has resolved the children are dropped here; the
                    // Loaded handler reads ToFilp again for that case.
                    if (behavior.FirstChild == null || behavior.SecondChild == null) return;
                    if (newValue)
                    {
                        behavior.ToFilpActionTrue();
                    }
                    else
                    {
                        behavior.ToFilpActionFalse();
                    }
                }));

        public bool ToFilp
        {
            get => (bool)GetValue(ToFilpProperty);
            set => SetValue(ToFilpProperty, value);
        }

        /// <summary>
        /// Flips to the second child. FirstChild goes from 0.65 to 0 in 0.2 s and then holds.
        /// SecondChild holds at 0 until 0.2 s and reaches 1 at 0.4 s. Key frames without easing
        /// interpolate linearly, so at 0.1 s FirstChild's scale is about 0.325.
        /// </summary>
        public void ToFilpActionTrue()
        {
            // Both paths target the ScaleX of the first transform in each element's
            // TransformGroup; an element without that structure cannot be animated by them.
            var propertyPath = "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)";
            var propertyPath2 = "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)";

            var sv = new Storyboard();
            var doubleAnimationStoryboard = new DoubleAnimationUsingKeyFrames();
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(.65,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));

            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.2))));
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.4))));

            sv.Children.Add(doubleAnimationStoryboard);
            Storyboard.SetTargetProperty(doubleAnimationStoryboard, new PropertyPath(propertyPath));
            Storyboard.SetTarget(doubleAnimationStoryboard, FirstChild);

            var doubleAnimationStoryboard2 = new DoubleAnimationUsingKeyFrames();
            doubleAnimationStoryboard2.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));

            doubleAnimationStoryboard2.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.2))));
            doubleAnimationStoryboard2.KeyFrames.Add(new EasingDoubleKeyFrame(1,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.4))));

            sv.Children.Add(doubleAnimationStoryboard2);
            Storyboard.SetTargetProperty(doubleAnimationStoryboard2, new PropertyPath(propertyPath2));
            Storyboard.SetTarget(doubleAnimationStoryboard2, SecondChild);
            // SecondChild is made visible before the storyboard begins so that its growth can be
            // seen; it stays visible after this flip.
            SecondChild.Visibility = Visibility.Visible;
            // AssociatedObject is passed as the containing object; the animation targets were
            // already set with SetTarget.
            sv.Begin(AssociatedObject);
        }

        /// <summary>
        /// Flips back. SecondChild goes from 1 to 0 in 0.2 s, then FirstChild grows from 0 to 0.65
        /// by 0.4 s, which restores the scale the forward flip started from.
        /// </summary>
        public void ToFilpActionFalse()
        {
            var propertyPath = "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)";
            var propertyPath2 = "(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)";

            var sv = new Storyboard();
            var doubleAnimationStoryboard = new DoubleAnimationUsingKeyFrames();
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));

            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.2))));
            doubleAnimationStoryboard.KeyFrames.Add(new EasingDoubleKeyFrame(.65,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.4))));

            sv.Children.Add(doubleAnimationStoryboard);
            Storyboard.SetTargetProperty(doubleAnimationStoryboard, new PropertyPath(propertyPath));
            Storyboard.SetTarget(doubleAnimationStoryboard, FirstChild);

            var doubleAnimationStoryboard2 = new DoubleAnimationUsingKeyFrames();
            doubleAnimationStoryboard2.KeyFrames.Add(new EasingDoubleKeyFrame(1,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));

            doubleAnimationStoryboard2.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.2))));
            doubleAnimationStoryboard2.KeyFrames.Add(new EasingDoubleKeyFrame(0,
                KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.4))));

            sv.Children.Add(doubleAnimationStoryboard2);
            Storyboard.SetTargetProperty(doubleAnimationStoryboard2, new PropertyPath(propertyPath2));
            Storyboard.SetTarget(doubleAnimationStoryboard2, SecondChild);
            // SecondChild is collapsed only after both animations finish, so its shrinking stays
            // visible.
            sv.Completed += Sv_Completed;
            sv.Begin(AssociatedObject);
        }

        /// <summary>
        /// Runs after a backward flip; Collapsed removes SecondChild from layout as well as from
        /// view.
        /// </summary>
        private void Sv_Completed(object sender, EventArgs e)
        {
            SecondChild.Visibility = Visibility.Collapsed;
        }
    }
}
