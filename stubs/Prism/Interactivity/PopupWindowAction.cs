// Stand-in for Prism's PopupWindowAction and DefaultWindow (Prism 6 is not served here): shows a raised request in a window.
using System;
using System.Windows;
using System.Windows.Interactivity;
using Prism.Interactivity.DefaultPopupWindows;
using Prism.Interactivity.InteractionRequest;

namespace Prism.Interactivity
{
    /// <summary>
    /// Shows WindowContent in a new DefaultWindow for the raised notification, hands the notification and a close action
    /// to the content and to its DataContext where they are IInteractionRequestAware, and calls the request back when the window closes.
    /// </summary>
    public class PopupWindowAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty WindowContentProperty =
            DependencyProperty.Register("WindowContent", typeof(FrameworkElement), typeof(PopupWindowAction), new PropertyMetadata(null));

        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(PopupWindowAction), new PropertyMetadata(false));

        public static readonly DependencyProperty WindowStyleProperty =
            DependencyProperty.Register("WindowStyle", typeof(Style), typeof(PopupWindowAction), new PropertyMetadata(null));

        public FrameworkElement WindowContent
        {
            get => (FrameworkElement)GetValue(WindowContentProperty);
            set => SetValue(WindowContentProperty, value);
        }

        public bool IsModal
        {
            get => (bool)GetValue(IsModalProperty);
            set => SetValue(IsModalProperty, value);
        }

        public Style WindowStyle
        {
            get => (Style)GetValue(WindowStyleProperty);
            set => SetValue(WindowStyleProperty, value);
        }

        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            if (args == null || (WindowContent != null && WindowContent.Parent != null)) return;

            var window = new DefaultWindow { DataContext = args.Context, Title = args.Context.Title, Content = WindowContent };
            foreach (var aware in new[] { WindowContent as IInteractionRequestAware, WindowContent?.DataContext as IInteractionRequestAware })
            {
                if (aware == null) continue;
                aware.Notification = args.Context;
                aware.FinishInteraction = window.Close;
            }
            if (AssociatedObject != null) window.Owner = Window.GetWindow(AssociatedObject);
            if (WindowStyle != null) window.Style = WindowStyle;

            EventHandler closed = null;
            closed = (s, e) =>
            {
                window.Closed -= closed;
                window.Content = null;
                args.Callback?.Invoke();
            };
            window.Closed += closed;

            if (IsModal) window.ShowDialog();
            else window.Show();
        }
    }
}

namespace Prism.Interactivity.DefaultPopupWindows
{
    /// <summary>The window PopupWindowAction shows its content in.</summary>
    public class DefaultWindow : Window
    {
    }
}
