/*
 * Runs commands after the user pauses typing in a TextBox. A Reactive Extensions pipeline over
 * TextChanged is created each time the box gains focus and disposed when it loses focus, so only
 * typing done while focused triggers commands.
 */
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Client.Controls.Behaviors
{
    public class ThrottleTextBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Holds the subscription for the current focus period; it is replaced on each GotFocus.
        /// </summary>
        IDisposable DIS;

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(ICommand), typeof(ThrottleTextBehavior), new PropertyMetadata(null));
        public static readonly DependencyProperty CommandParProperty = DependencyProperty.Register("CommandPar", typeof(ICommand), typeof(ThrottleTextBehavior), new PropertyMetadata(null));

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
            AssociatedObject.GotFocus += AssociatedObject_GotFocus;
            AssociatedObject.LostFocus += AssociatedObject_LostFocus;
        }

        private void AssociatedObject_LostFocus(object sender, RoutedEventArgs e)
        {
            DIS.Dispose();
        }

        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e)
        {
            // Throttle emits the latest text only after 1000 ms with no further change, and
            // DistinctUntilChanged drops a repeat of the last emitted text. For example, typing ab
            // and pausing fires once with ab; typing c and deleting it within a second then fires
            // nothing.
            DIS = Observable.FromEventPattern<TextChangedEventArgs>(AssociatedObject, "TextChanged")
            .Select(pattern => AssociatedObject.Text)
            .Throttle(TimeSpan.FromMilliseconds(1000))
            .DistinctUntilChanged()
            .ObserveOn(SynchronizationContext.Current)
            .Subscribe(T =>
            {
                // Throttle emits from a timer, and ObserveOn with the context captured at GotFocus
                // runs this back on that thread. Command receives no parameter, while CommandPar
                // receives the current text.
                this.Command?.Execute(null);
                this.CommandPar?.Execute(AssociatedObject.Text);
            });
        }

        private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            DIS?.Dispose();
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }


        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        public ICommand CommandPar
        {
            get { return (ICommand)GetValue(CommandParProperty); }
            set { SetValue(CommandParProperty, value); }
        }
    }
}
