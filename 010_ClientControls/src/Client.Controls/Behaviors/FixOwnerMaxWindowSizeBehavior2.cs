/*
 * Fits an element into the part of a maximized owner window not covered by the taskbar, by giving
 * it an explicit size and aligning it away from the taskbar. The size is computed from the
 * window's ActualHeight or ActualWidth. For that reason, it waits until the element has a Window
 * and that Window has loaded, then applies the sizing and repeats it on each StateChanged. Leaving
 * the maximized state clears the local size and alignment rather than setting them.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Client.Common.Base;

namespace Client.Controls.Behaviors
{
    public class FixOwnerMaxWindowSizeBehavior2: Behavior<FrameworkElement>
    {
        private Window ownerWindow;

        protected override void OnAttached()
        {
            base.OnAttached();
            var taskbarLocation = TaskBarHelper.GetTaskBarLocation();
            ownerWindow = Window.GetWindow(AssociatedObject);
            if (ownerWindow == null)
            {
                AssociatedObject.Loaded += AssociatedObject_Loaded;
                return;
            }
            // Here only the window's Loaded event is awaited; the first sizing runs when it fires.
            ownerWindow.Loaded += OwnerWindow_Loaded;
           
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            ownerWindow = Window.GetWindow(AssociatedObject);
            if (ownerWindow == null)
                return;
            // IsLoaded is checked because a window that has already loaded does not raise Loaded
            // again, so the handler is called directly.
            if (ownerWindow.IsLoaded)
                OwnerWindow_Loaded(null, null);
            else
                ownerWindow.Loaded += OwnerWindow_Loaded;
        }

        /// <summary>
        /// Runs the first adjustment and only then subscribes to StateChanged, so later maximize
        /// and restore steps repeat it.
        /// </summary>
        private void OwnerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            OwnerWindow_StateChanged(null, null);
            ownerWindow.StateChanged += OwnerWindow_StateChanged;
        }

        private System.Drawing.Size TaskbarSize;

        private void OwnerWindow_StateChanged(object sender, System.EventArgs e)
        {
            var taskbarLocation = TaskBarHelper.GetTaskBarLocation();
            TaskbarSize = TaskBarHelper.getCurTaskbarSize();
            if (taskbarLocation == TaskBarLocation.BOTTOM)
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    // Example: with the taskbar at the bottom, 40 high, and a window ActualHeight
                    // of 1080, Height becomes 1040 and the element is pinned to the top, leaving
                    // the bottom 40 free.
                    this.AssociatedObject.VerticalAlignment = VerticalAlignment.Top;
                    this.AssociatedObject.Height = this.ownerWindow.ActualHeight-TaskbarSize.Height;
                }
                else
                {
                    // ClearValue removes the local Height and alignment, including any set in
                    // markup, so style or default values apply again.
                    AssociatedObject.ClearValue(FrameworkElement.HeightProperty);
                    AssociatedObject.ClearValue(FrameworkElement.VerticalAlignmentProperty);
                }
            }
            else if (taskbarLocation == TaskBarLocation.TOP)
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    // With the taskbar on top, the element is pinned to the bottom so that the
                    // free strip is at the top.
                    this.AssociatedObject.VerticalAlignment = VerticalAlignment.Bottom;
                    this.AssociatedObject.Height = this.ownerWindow.ActualHeight - TaskbarSize.Height;
                }
                else
                {
                    AssociatedObject.ClearValue(FrameworkElement.HeightProperty);
                    AssociatedObject.ClearValue(FrameworkElement.VerticalAlignmentProperty);
                }
            }
            else if (taskbarLocation == TaskBarLocation.LEFT)
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    // With the taskbar on the left, the element is pinned right and its Width is
                    // the window width minus the taskbar width.
                    this.AssociatedObject.HorizontalAlignment = HorizontalAlignment.Right;
                    this.AssociatedObject.Width = this.ownerWindow.ActualWidth - TaskbarSize.Width;
                }
                else
                {
                    AssociatedObject.ClearValue(FrameworkElement.WidthProperty);
                    AssociatedObject.ClearValue(FrameworkElement.HorizontalAlignmentProperty);
                }
            }
            else
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    // This branch covers RIGHT and any other location: the element is pinned left,
                    // leaving the right strip free.
                    this.AssociatedObject.HorizontalAlignment = HorizontalAlignment.Left;
                    this.AssociatedObject.Width = this.ownerWindow.ActualWidth - TaskbarSize.Width;
                }
                else
                {
                    AssociatedObject.ClearValue(FrameworkElement.WidthProperty);
                    AssociatedObject.ClearValue(FrameworkElement.HorizontalAlignmentProperty);
                }
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            if (ownerWindow == null)
                return;
            ownerWindow.StateChanged -= OwnerWindow_StateChanged;
            // Both window handlers are removed, because either one may still be attached depending
            // on how far setup got.
            ownerWindow.Loaded -= OwnerWindow_Loaded;
        }
    }
}
