/*
 * Plays one storyboard when a chosen ToggleButton is checked and another when it is unchecked.
 * Assigning Parent subscribes handlers to that button's Checked and Unchecked events. Each handler
 * starts the matching storyboard on Root. Attaching the behavior does nothing beyond the base
 * call, so Parent drives all of the work.
 */
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using Microsoft.Expression.Media.Effects;

namespace Client.Controls.Behaviors
{
    public class ToggleButtonAniBehavior : Behavior<FrameworkElement>
    {
        public ToggleButton Parent
        {
            get { return (ToggleButton)GetValue(ParentProperty); }
            set { SetValue(ParentProperty, value); }
        }

        public static readonly DependencyProperty ParentProperty =
          DependencyProperty.Register("Parent", typeof(ToggleButton), typeof(ToggleButtonAniBehavior),
        new PropertyMetadata(null, (sender, arg) =>
        {
            // Only a non-null ToggleButton value is subscribed. The handlers read Root and the
            // storyboards when the event fires, so those properties may be set before or after
            // Parent.
            if (arg.NewValue != null)
                if (arg.NewValue is ToggleButton RB)
                {
                    ToggleButtonAniBehavior be = sender as ToggleButtonAniBehavior;
                    RB.Checked += (sender2, e2) =>
                    {
                        // With no Root the toggle plays nothing. A missing storyboard is likewise
                        // skipped by the null-conditional call.
                        if (be.Root != null)
                            be.CheckStoryboard?.Begin(be.Root);
                    };
                    RB.Unchecked += (sender3, e3) =>
                    {
                        if (be.Root != null)
                            be.UncheckedStoryboard?.Begin(be.Root);
                    };
                }

        }));


        public FrameworkElement Root
        {
            get { return (FrameworkElement)GetValue(RootProperty); }
            set { SetValue(RootProperty, value); }
        }
        
        public static readonly DependencyProperty RootProperty =
            DependencyProperty.Register("Root", typeof(FrameworkElement), typeof(ToggleButtonAniBehavior),
        new PropertyMetadata(null));

        public Storyboard CheckStoryboard
        {
            get { return (Storyboard)GetValue(CheckStoryboardProperty); }
            set { SetValue(CheckStoryboardProperty, value); }
        }
        

        public static readonly DependencyProperty CheckStoryboardProperty =
            DependencyProperty.Register("CheckStoryboard", typeof(Storyboard), typeof(ToggleButtonAniBehavior),
        new PropertyMetadata(null));

        public Storyboard UncheckedStoryboard
        {
            get { return (Storyboard)GetValue(UncheckedStoryboardProperty); }
            set { SetValue(UncheckedStoryboardProperty, value); }
        }
        

        public static readonly DependencyProperty UncheckedStoryboardProperty =
            DependencyProperty.Register("UncheckedStoryboard", typeof(Storyboard), typeof(ToggleButtonAniBehavior),
        new PropertyMetadata(null));

        protected override void OnAttached()
        {
            base.OnAttached();
        }
    }
}
