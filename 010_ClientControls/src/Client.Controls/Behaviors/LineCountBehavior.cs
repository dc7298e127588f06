/*
 * Keeps a flag on the TextBox's MFModel data context in step with whether the box shows exactly
 * one line. Text and size changes are each throttled to 200 ms of quiet and handled on the
 * synchronization context captured at attach; once the box has loaded, a lost-focus stream is
 * added the same way. Every stream ends in SetCenter, and OnDetaching disposes all three
 * subscriptions.
 */
using Client.Service.LocalService;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Client.Controls.Behaviors
{
    public class LineCountBehavior : Behavior<TextBox>
    {
        IDisposable txtChanged;

        IDisposable sizeChanged;

        IDisposable lostChanged;

        public static readonly DependencyProperty LineCountProperty =
            DependencyProperty.RegisterAttached("LineCount", typeof(int), typeof(LineCountBehavior), new PropertyMetadata(0));

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            MFModel model = this.AssociatedObject.DataContext as MFModel;
            // Throttle emits off the UI thread after 200 ms with no new change, and
            // DistinctUntilChanged drops text equal to the last handled value, so fast typing ends
            // in one call; ObserveOn returns to the UI context before LineCount or the model is
            // read.
            txtChanged = Observable.FromEventPattern<TextChangedEventArgs>(this.AssociatedObject, "TextChanged")

                .Select(t => AssociatedObject.Text)

                .Throttle(TimeSpan.FromMilliseconds(200))

                .DistinctUntilChanged()

                .ObserveOn(SynchronizationContext.Current)

                 .Subscribe(token =>
                 {
                     // DataContext is read again on every call rather than taken from the local
                     // captured at attach, so a data context set later is still used.
                     SetCenter(this.AssociatedObject.DataContext as MFModel);
                 });

            sizeChanged = Observable.FromEventPattern<SizeChangedEventArgs>(this.AssociatedObject, "SizeChanged")

      .Select(t => AssociatedObject.Text)

      .Throttle(TimeSpan.FromMilliseconds(200))

      .ObserveOn(SynchronizationContext.Current)

       .Subscribe(token =>
       {
           SetCenter(this.AssociatedObject.DataContext as MFModel);
       });
        }

        /// <summary>
        /// ParaString "Left" writes IsLeftCenter and any other value writes IsRightCenter; for
        /// example a box wrapping to two lines sets the flag false. A null model does nothing.
        /// </summary>
        private void SetCenter(MFModel model)
        {
            if (model != null)
                if (ParaString.ToString() == "Left")
                    model.IsLeftCenter = (this.AssociatedObject.LineCount == 1) ? true : false;
                else
                    model.IsRightCenter = (this.AssociatedObject.LineCount == 1) ? true : false;
        }

        public string ParaString { get; set; }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            lostChanged = Observable.FromEventPattern<RoutedEventArgs>(this.AssociatedObject, "LostFocus")
                .Select(t => AssociatedObject.Text)

                .Throttle(TimeSpan.FromMilliseconds(0))

                .ObserveOn(SynchronizationContext.Current)

                 .Subscribe(token =>
                 {
                     SetCenter(this.AssociatedObject.DataContext as MFModel);
                 });
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
            txtChanged?.Dispose();
            sizeChanged?.Dispose();
            lostChanged?.Dispose();
        }

        public static int GetLineCount(DependencyObject obj)
        {
            return (int)obj.GetValue(LineCountProperty);
        }

        public static void SetLineCount(DependencyObject obj, int value)
        {
            obj.SetValue(LineCountProperty, value);
        }
    }
}
