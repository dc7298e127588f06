/*
 * Sets the IsRightCenter flag on the RichTextBox's MFModel data context according to the box's
 * rendered height. Size changes are throttled to 200 ms of quiet and marshalled back to the
 * synchronization context captured at attach before the height is read. OnDetaching disposes the
 * subscription.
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
    public class RichLineCountBehavior : Behavior<RichTextBox>
    {
        IDisposable txtChanged;

        IDisposable sizeChanged;

        IDisposable lostChanged;

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            MFModel model = this.AssociatedObject.DataContext as MFModel;
            sizeChanged = Observable.FromEventPattern<SizeChangedEventArgs>(this.AssociatedObject, "SizeChanged")

      .Select(t => AssociatedObject)

      .Throttle(TimeSpan.FromMilliseconds(200))

      .ObserveOn(SynchronizationContext.Current)

       .Subscribe(token =>
       {
           SetCenter(this.AssociatedObject.DataContext as MFModel);
       });
        }

        /// <summary>
        /// The flag is true when ActualHeight is at most 54 device-independent units. For example,
        /// a height of 40 gives true and 60 gives false. A null model is ignored.
        /// </summary>
        private void SetCenter(MFModel model)
        {
            if (model != null)
                model.IsRightCenter = this.AssociatedObject.ActualHeight <= 54 ? true : false;
        }

        public string ParaString { get; set; }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {

        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= this.AssociatedObject_Loaded;
            txtChanged?.Dispose();
            sizeChanged?.Dispose();
            lostChanged?.Dispose();
        }
    }
}
