/*
 * Shows a view in a window when the trigger fires. Content that is already a Window is kept alive
 * across closes: closing is cancelled and the window is only collapsed, so the next call just
 * makes it visible again. Any other content is placed in a new Window with WindowStyle. That
 * window drops its content on closing so the content can be hosted again later.
 */
using System.ComponentModel;
using System.Windows;
using Prism.Interactivity.InteractionRequest;
using System.Windows.Interactivity;

namespace Client.Controls.Triggers
{
    public class ShowWindowTrigger : TriggerAction<FrameworkElement>
    {
        public FrameworkElement WindowContent { get; set; }
        public Style WindowStyle { get; set; }
        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            if (WindowContent is Window)
            {
                var style = (WindowContent as Window).Style;
                var window = WindowContent as Window;
                window.ShowInTaskbar = false;
                // Subscribed again on each call, because Window_Closing unsubscribes itself after
                // turning one close into a hide.
                window.Closing += Window_Closing;
                // A collapsed window is one that was closed before; making it visible again is
                // enough, and Show is skipped.
                if (window.Visibility == Visibility.Collapsed)
                {
                    window.Visibility = Visibility.Visible;
                    return;
                }
                window.Show();
            }
            else
            {
                var newWindow = new Window {Content = WindowContent, Style = WindowStyle};
                newWindow.Show();
                newWindow.Closing += NewWindow_Closing;
                newWindow.ShowInTaskbar = false;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = sender as Window;
            window.Left = (SystemParameters.WorkArea.Width - window.RenderSize.Width) / 2;
            window.Top = (SystemParameters.WorkArea.Height - window.RenderSize.Height) / 2;
            window.Loaded -= Window_Loaded;
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            (sender as Window).Visibility = Visibility.Collapsed;
            (sender as Window).Closing -= Window_Closing;
            e.Cancel = true;
        }
        private void NewWindow_Closing(object sender, CancelEventArgs e)
        {
            (sender as Window).Content = null;
        }
    }
}
