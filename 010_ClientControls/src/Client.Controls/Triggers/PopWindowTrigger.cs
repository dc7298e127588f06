/*
 * Shows the content of a Prism interaction request in one of three ways, tried in order inside
 * Invoke. Callback notifications first get their data context set up, the view model's
 * LoadedCommand run and the notification's Action invoked, and then go on to the display step.
 * Confirm and message views, or any EnsureNotification, get a new topmost, centered window built
 * here. Content that is itself a Window lends the first child of its root Grid to a new window and
 * gets it back on close, and everything else goes to the base PopupWindowAction.
 */
using Client.Common.ViewModel;
using Client.Controls.Controls;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.Triggers
{
    /// <summary>
    /// 这是一个例外的popwindow 触发器
    /// 由于特殊的需求，此trigger 只用于特折view 
    /// 范围仅限与view
    /// </summary>
   public class PopWindowTrigger : Prism.Interactivity.PopupWindowAction
    {
        /// <summary>
        /// Shared by all instances: each data context shown in a confirm or message window is
        /// appended here, and nothing in this class removes entries.
        /// </summary>
        public static List<object> Objs = new List<object>();
        #region 绑定属性
        /// <summary>
        /// 对应的window
        /// </summary>
        public Window CurrentWindow
        {
            get
            {
                return (Window)GetValue(CurrentWindowProperty);
            }

            set
            {
                SetValue(CurrentWindowProperty, value);
            }
        }

        public WindowMode WindowMode
        {
            get { return (WindowMode)GetValue(WindowModeProperty); }
            set { SetValue(WindowModeProperty, value); }
        }

        #endregion

        #region 绑定属性注册

        public static readonly DependencyProperty CurrentWindowProperty =
            DependencyProperty.Register("CurrentWindow", typeof(Window), typeof(PopWindowTrigger),
            new PropertyMetadata(null));

        /// <summary>
        /// Defaults to WindowMode.All when not set.
        /// </summary>
        public static readonly DependencyProperty WindowModeProperty =
            DependencyProperty.Register("WindowMode", typeof(WindowMode), typeof(PopWindowTrigger), new PropertyMetadata(WindowMode.All, (sender, e) =>
         {
             if (e.NewValue != null)
             {
                 var newValue = e.NewValue;
                 var OldValue = e.OldValue;
             }

         }));
        #endregion

        protected override void Invoke(object parameter)
        {
            // The cast yields null for any other parameter type, and every branch below reads
            // args, so this action expects an InteractionRequestedEventArgs.
            InteractionRequestedEventArgs args = parameter as InteractionRequestedEventArgs;

            #region deatial related
            if (args.Context is ICallBackNotification)//部分Trigger未传参
            {
                //确定绑定数据
                if (args.Context.Content != null)
                {
                    WindowContent.DataContext = args.Context.Content;
                }
                // When WindowContent is a ContentControl holding an element, that inner element's
                // data context replaces the one just assigned, so a view that carries its own view
                // model keeps it.
                var content = WindowContent as ContentControl;
                if (content != null && content.Content != null)
                {
                    content.DataContext = (content.Content as FrameworkElement).DataContext;
                }
                // LoadedCommand runs here, before any window is shown, and the notification's
                // Action runs after it.
                if (WindowContent.DataContext is ViewModelBase m)
                {
                    m.LoadedCommand.Execute(null);
                }
                (args.Context as ICallBackNotification).Action?.Invoke();
            }
            #endregion

            #region extention for message window
            // A new EnsureView or MessageView is made on each call because a WPF element can be
            // the content of only one window at a time. The new instance also replaces
            // WindowContent for later calls. For an EnsureNotification with other content, the
            // current WindowContent is reused as is.
            if (WindowContent is EnsureView || WindowContent is MessageView || args.Context is EnsureNotification)
            {
                if (WindowContent is EnsureView) WindowContent = new EnsureView();
                if (WindowContent is MessageView) WindowContent = new MessageView();

                if (args.Context.Content != null)
                {
                    WindowContent.DataContext = args.Context.Content;
                    Objs.Add(WindowContent.DataContext);
                }
                var style = WindowStyle;

                var window = new Window
                {
                    DataContext = WindowContent.DataContext,
                    Content = WindowContent,
                    Style = style,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    Topmost = true,
                };
                // Once the content has loaded, its window is brought to the front again and the
                // content's layout is refreshed.
                WindowContent.Loaded += (sender, e) =>
                {
                    window.Activate();
                    WindowContent.UpdateLayout();
                };
                window.Activate();
                // ShowDialog blocks here until the window closes; Show returns at once.
                if (IsModal)
                {
                    window.ShowDialog();
                }
                else
                {
                    window.Show();
                }
                return;
            }
            #endregion


            // Expects the Window's content to be a Grid whose first child is a Grid. That child is
            // detached, because an element cannot have two parents, shown in a new window, and put
            // back at index 0 when the new window closes. If the root is not a Grid, the new
            // window opens empty.
            if (WindowContent is Window windowContent)
            {
                var style = windowContent.Style;
                var newWindow = new Window();
                var Content = (windowContent.Content as Grid)?.Children[0] as Grid;
                (windowContent.Content as Grid)?.Children.Remove((windowContent.Content as Grid)?.Children[0]);
                newWindow.Content = Content;
                newWindow.Style = style;
                newWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                newWindow.Closed += (s, e) =>
                {
                    newWindow.Content = null;
                    if (Content != null) (windowContent.Content as Grid)?.Children.Insert(0, Content);
                };
                newWindow.InvalidateVisual();
                newWindow.Show();
                newWindow.Activate();
                newWindow.ShowInTaskbar = false;
                return;
            }
            // Any other content falls back to the window handling of PopupWindowAction.
            base.Invoke(parameter);
        }


        private void Window_Closing(object sender, CancelEventArgs e)
        {
            (sender as Window).Visibility = Visibility.Collapsed;
            e.Cancel = true;
        }

        private void Window_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
           
        }



        private void Window_Closed(object sender, EventArgs e)
        {
           
        }
    }
}
