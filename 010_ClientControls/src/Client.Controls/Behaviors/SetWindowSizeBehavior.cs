/*
 * On every Loaded event of the attached element, collapses its host window and immediately makes
 * it visible again; nothing happens when the element has no host window.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Client.Controls.Behaviors
{
    public class SetWindowSizeBehavior : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += (s, e) =>
            {
                Window win = Window.GetWindow(this.AssociatedObject);
                if (win != null)
                {
                    win.Visibility = Visibility.Collapsed;
                    win.Visibility = Visibility.Visible;
                }
            };
        }
    }
}
