/*
 * Shifts an element away from the taskbar while its owner window is maximized by setting a margin
 * on the taskbar's side, and resets the margin to zero otherwise. The owning Window is looked up
 * on attach or, failing that, on the element's first Loaded. From then on the margin is applied
 * once and again on each StateChanged. The taskbar location and size come fresh from TaskBarHelper
 * on each call.
 */
using System.Windows;
using System.Windows.Interactivity;
using Client.Common.Base;

namespace Client.Controls.Behaviors
{
    public class FixOwnerMaxWindowSizeBehavior3 : Behavior<FrameworkElement>
    {
        private Window ownerWindow;

        protected override void OnAttached()
        {
            base.OnAttached();
            var taskbarLocation = TaskBarHelper.GetTaskBarLocation();
            // This is null until the element is part of a window's tree; the Loaded handler then
            // retries the lookup once.
            ownerWindow = Window.GetWindow(AssociatedObject);
            if (ownerWindow == null)
            {
                AssociatedObject.Loaded += AssociatedObject_Loaded;
                return;
            }
            // Called directly so that a window already maximized at attach time gets its margin
            // without a state change.
            OwnerWindow_StateChanged(null, null);
            ownerWindow.StateChanged += OwnerWindow_StateChanged;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Detached at once, so later loads do not subscribe to StateChanged a second time.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            ownerWindow = Window.GetWindow(AssociatedObject);
            if (ownerWindow == null) return;
            OwnerWindow_StateChanged(null, null);
            ownerWindow.StateChanged += OwnerWindow_StateChanged;
        }

        private System.Drawing.Size TaskbarSize;

        /// <summary>
        /// Example: with the taskbar on the left, 60 wide, a maximized window gives Margin
        /// (60,0,0,0). Any other window state sets Margin to 0, overriding any margin from markup.
        /// </summary>
        private void OwnerWindow_StateChanged(object sender, System.EventArgs e)
        {
            var taskbarLocation = TaskBarHelper.GetTaskBarLocation();
            TaskbarSize = TaskBarHelper.getCurTaskbarSize();
            if (taskbarLocation == TaskBarLocation.BOTTOM)
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    AssociatedObject.Margin = new Thickness(0, 0, 0, TaskbarSize.Height);
                }
                else
                {
                    AssociatedObject.Margin = new Thickness(0);
                }
            }
            else if (taskbarLocation == TaskBarLocation.TOP)
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    AssociatedObject.Margin = new Thickness(0, TaskbarSize.Height, 0, 0);
                }
                else
                {
                    AssociatedObject.Margin = new Thickness(0);
                }
            }
            else if (taskbarLocation == TaskBarLocation.LEFT)
            {
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    AssociatedObject.Margin = new Thickness(TaskbarSize.Width, 0, 0, 0);
                }
                else
                {
                    AssociatedObject.Margin = new Thickness(0);
                }
            }
            else
            {
                // This branch covers RIGHT and any other location, reserving the taskbar width on
                // the right.
                if (ownerWindow.WindowState == WindowState.Maximized)
                {
                    AssociatedObject.Margin = new Thickness(0, 0, TaskbarSize.Width, 0);
                }
                else
                {
                    AssociatedObject.Margin = new Thickness(0);
                }
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // The Loaded handler is removed in case the element never loaded while attached.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            if (ownerWindow != null)
                ownerWindow.StateChanged -= OwnerWindow_StateChanged;
        }
    }
}
