/*
 * Shows a Windows Forms tray icon for the application while the behavior is attached. The icon
 * file is chosen from the cached domain type, and the tray tooltip follows the Text property. A
 * right click opens the WPF ContextMenu given in NotifyMenus. A double click restores the main
 * window during login or sends a notification otherwise. A "DisposeNotify" message runs a close
 * sequence that removes the icon and ends the process. Dispatcher shutdown also disposes the icon.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.Prism;
using Client.MapModels;
using Client.Service.StaticService;
using Lib.Log;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using Frm = System.Windows.Forms;

namespace Client.Controls.Behaviors
{
    /// <summary>
    /// 任务栏Notify
    /// </summary>
    public class NotifiyBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Created in OnAttached and null before it, which is why the Text callback checks it
        /// before writing.
        /// </summary>
        private Frm.NotifyIcon notifyIcon;

        /// <summary>
        /// NotifyMenus
        /// </summary>
        public static readonly DependencyProperty NotifyMenusProperty =
            DependencyProperty.Register("NotifyMenus", typeof(ContextMenu), typeof(NotifiyBehavior),
              new PropertyMetadata(null,
                  (sender, ee) =>
                  {

                  }));

        public ContextMenu NotifyMenus
        {
            get { return (ContextMenu)GetValue(NotifyMenusProperty); }
            set { SetValue(NotifyMenusProperty, value); }
        }

        /// <summary>
        /// A non-null collection is pushed straight into NotifyMenus.ItemsSource, so NotifyMenus
        /// has to be set before this value arrives. Setting null leaves the menu's current items in
        /// place.
        /// </summary>
        public static readonly DependencyProperty NotifyMenuItemsProperty =
           DependencyProperty.Register("NotifyMenuItems", typeof(ObservableCollection<MenuInfoVModel>), typeof(NotifiyBehavior),
             new PropertyMetadata(null,
                 (S, E) =>
                 {
                     if (E.NewValue != null)
                     {
                         ContextMenu menu = (S as NotifiyBehavior).NotifyMenus;
                         menu.ItemsSource = E.NewValue as ObservableCollection<MenuInfoVModel>;
                     }
                 }));

        public ObservableCollection<MenuInfoVModel> NotifyMenuItems
        {
            get { return (ObservableCollection<MenuInfoVModel>)GetValue(NotifyMenuItemsProperty); }
            set { SetValue(NotifyMenuItemsProperty, value); }
        }

        /// <summary>
        /// Both routed events bubble and are raised on the associated element, so handlers placed
        /// on its ancestors receive them too.
        /// </summary>
        public static readonly RoutedEvent MouseClickEvent =
            EventManager.RegisterRoutedEvent("MouseClick",
                                             RoutingStrategy.Bubble,
                                             typeof(MouseButtonEventHandler),
                                             typeof(NotifiyBehavior));

        public static readonly RoutedEvent MouseDoubleClickEvent =
            EventManager.RegisterRoutedEvent("MouseDoubleClick",
                                             RoutingStrategy.Bubble,
                                             typeof(MouseButtonEventHandler),
                                             typeof(NotifiyBehavior));

        public event MouseButtonEventHandler MouseClick
        {
            // Handlers go onto AssociatedObject, which exists only once the behavior is attached,
            // so subscribing earlier cannot succeed.
            add { AssociatedObject.AddHandler(MouseClickEvent, value); }
            remove { AssociatedObject.RemoveHandler(MouseClickEvent, value); }
        }

        public event MouseButtonEventHandler MouseDoubleClick
        {
            add { AssociatedObject.AddHandler(MouseDoubleClickEvent, value); }
            remove { AssociatedObject.RemoveHandler(MouseDoubleClickEvent, value); }
        }

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(NotifiyBehavior));

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(NotifiyBehavior),
                new PropertyMetadata("", (send, e) =>
                {
                    // Before OnAttached there is no icon to update, and OnAttached copies Text
                    // itself. A null new value is skipped, so the tooltip keeps its previous text.
                    if (e.NewValue != null && (send as NotifiyBehavior).notifyIcon != null)
                        (send as NotifiyBehavior).notifyIcon.Text = e.NewValue.ToString();
                }));




        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }


        /// <summary>
        /// Resolves the string as a relative or absolute URI, loads the stream through
        /// Application.GetResourceStream and builds a System.Drawing.Icon from it. A null path
        /// gives no icon.
        /// </summary>
        private static System.Drawing.Icon FromImageSource(string icon)
        {
            if (icon == null)
                return null;

            Uri iconUri = new Uri(icon.ToString(), UriKind.RelativeOrAbsolute);

            return new System.Drawing.Icon(Application.GetResourceStream(iconUri).Stream);
        }

        private static bool FromVisibility(Visibility visibility)
        {
            // Only Visible maps to true; Hidden and Collapsed both give false.
            return visibility == Visibility.Visible;
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            notifyIcon = new Frm.NotifyIcon();
            this.notifyIcon.Text = Text;

            // The file name is the domain type's text, so a domain type that prints as "A" loads
            // ComLogin/A.ico from the Client.Common assembly.
            string icon = $"/Client.Common;component/Images/ComLogin/{CacheService.Current.DomainType.ToString()}.ico";

            // Loading is skipped in the designer, where the application resource stream is not the
            // running app's.
            if (!DesignerProperties.GetIsInDesignMode(this)) notifyIcon.Icon = FromImageSource(icon);

            notifyIcon.Visible = true;

            // An empty Windows Forms menu is attached, and the WPF NotifyMenus menu is opened by
            // hand on right click instead.
            notifyIcon.ContextMenu = new Frm.ContextMenu();

            notifyIcon.MouseDoubleClick += OnMouseDoubleClick;
            notifyIcon.MouseClick += NotifyIcon_MouseClick;
            // Disposing on dispatcher shutdown takes the icon out of the tray when the UI thread
            // ends.
            this.Dispatcher.ShutdownStarted += new EventHandler(OnDispatcherShutdownStarted);

            // 处理关闭信息
            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Subscribe("DisposeNotify",
                                           (Arg) =>
                                           {
                                               // The local service is asked to handle the close
                                               // first and returns an ID. The icon is then
                                               // disposed, and the domain database for that ID is
                                               // deleted only when the ID is non-empty. Any
                                               // exception is logged, and the finally block logs
                                               // the process ID and exits whether or not the steps
                                               // succeeded.
                                               try
                                               {
                                                   Client.Service.WcfService.LocalClientService client = new Service.WcfService.LocalClientService();
                                                   string sID = client.HandleCloseCTCS();
                                                   notifyIcon.Dispose();
                                                   if (!string.IsNullOrEmpty(sID))
                                                   {
                                                       STSHelper.DeleteDomainDB(sID);
                                                   }
                                               }
                                               catch (Exception Error)
                                               {
                                                   Log.Info("Close Error->", Error);
                                               }
                                               finally
                                               {
                                                   Log.Info($"Application Exited! Process ID->{Process.GetCurrentProcess().Id}");
                                                   Environment.Exit(Environment.ExitCode);

                                               }
                                           }, true);
        }

        public static readonly DependencyProperty HasLoginProperty =
    DependencyProperty.Register("HasLogin", typeof(bool), typeof(NotifiyBehavior),
        new PropertyMetadata(false));


        public bool HasLogin
        {
            get { return (bool)GetValue(HasLoginProperty); }
            set { SetValue(HasLoginProperty, value); }
        }
        private void Current_Exit(object sender, ExitEventArgs e)
        {
            notifyIcon.Dispose();
        }

        /// <summary>
        /// 系统托盘中软件图标的右键事件
        /// </summary>
        /// <param name="sender">触发此事件的对象</param>
        /// <param name="e">事件的参数</param>
        private void NotifyIcon_MouseClick(object sender, Frm.MouseEventArgs e)
        {
            //参数判断
            if (e == null || e.Button != Frm.MouseButtons.Right)
            {
                return;
            }
            ContextMenu menu = this.NotifyMenus;
            ObservableCollection<MenuInfoVModel> items = this.NotifyMenus?.ItemsSource as ObservableCollection<MenuInfoVModel>;
            // StaysOpen is set false so the menu closes when the user clicks elsewhere. A null
            // NotifyMenus makes the right click do nothing.
            if (menu != null)
            {
                menu.IsOpen = true;
                menu.StaysOpen = false;
            }
        }

        private void OnDispatcherShutdownStarted(object sender, EventArgs e)
        {
            notifyIcon.Dispose();
        }


        private void OnMouseDoubleClick(object sender, Frm.MouseEventArgs e)
        {
            // In the login view, a minimized main window is maximized rather than restored to its
            // normal size, and a window that is not minimized is left alone. Every other view
            // sends the "ShowMemoriesAndFiles" notification with true.
            if (CacheService.Current.ViewProcess == CurrentViewProcess.Login)
            {
                if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                {
                    Application.Current.MainWindow.WindowState = WindowState.Maximized;
                }
            }
            else
            {
                MessageBase.NotifyObject("ShowMemoriesAndFiles", true);
            }
        }

        private void OnMouseClick(object sender, Frm.MouseEventArgs e)
        {
            this.OnRaiseEvent(MouseClickEvent,
                new MouseButtonEventArgs(InputManager.Current.PrimaryMouseDevice, 0, ToMouseButton(e.Button)));
        }

        /// <summary>
        /// The event type is written into the args before raising, because MouseButtonEventArgs is
        /// built without one.
        /// </summary>
        private void OnRaiseEvent(RoutedEvent handler, MouseButtonEventArgs e)
        {
            e.RoutedEvent = handler;
            this.AssociatedObject.RaiseEvent(e);
        }

        private MouseButton ToMouseButton(Frm.MouseButtons button)
        {
            // Each single Windows Forms button maps to its WPF counterpart. None or a combined
            // flag value has no match and throws InvalidOperationException.
            switch (button)
            {
                case Frm.MouseButtons.Left:
                    return MouseButton.Left;

                case Frm.MouseButtons.Right:
                    return MouseButton.Right;

                case Frm.MouseButtons.Middle:
                    return MouseButton.Middle;

                case Frm.MouseButtons.XButton1:
                    return MouseButton.XButton1;

                case Frm.MouseButtons.XButton2:
                    return MouseButton.XButton2;

                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
