/*
 * Lets an element be pulled out of its panel into a separate topmost window and dropped back.
 * Setting IsDragSource to true hooks two mouse handlers on the element. On a left-button press,
 * the element named by its DraggedElement property is removed from its parent Panel and shown in a
 * new NoneWindow at the same screen spot. At the same moment the DropTarget, RecivcedControl and
 * Panel values are copied into static fields and the ItemDropped command runs. Releasing the
 * button over that window checks whether it overlaps RecivcedControl, and if so DropTarget goes
 * back into the stored Panel and its window closes. All handlers belong to one lazily built
 * instance, and the static fields describe one drag at a time.
 */
using Client.Common.Base;
using Client.Controls.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Client.Controls.Attched
{
    public class DragToWindowAttched : System.Windows.DependencyObject
    {
        /// <summary>
        /// Reference for singleton pattern implementation
        /// </summary>
        private static readonly Lazy<DragToWindowAttched> _Instance = new Lazy<DragToWindowAttched>(
            () => new DragToWindowAttched()
        );

        /// <summary>
        /// These are copied from the source's attached properties when a drag starts and read when
        /// the button is released; each new drag overwrites them.
        /// </summary>
        public static FrameworkElement DropTarget;
        public static FrameworkElement RecivcedControl;
        public static Panel Panel;



        /// <summary>
        /// 
        /// </summary>
        public DragToWindowAttched()
        {
        }

        #region ItemDropped

        /// <summary>
        /// The command for the drag under way, run with a null parameter.
        /// </summary>
        private ICommand _itemDroppedCommand;
        private static DragToWindowAttched Instance
        {
            get { return _Instance.Value; }
        }
        #region DragToWindowAttchedType
        #region DragToWindowAttchedType
        /// <summary>
        /// DragToWindowAttchedType 的附加属性
        /// </summary>
        public static readonly DependencyProperty DragToWindowAttchedTypeProperty =
            DependencyProperty.RegisterAttached("DragToWindowAttchedType", typeof(string), typeof(DragToWindowAttched),
                new PropertyMetadata("", OnDragToWindowAttchedTypeChanged));
        /// <summary>
        /// 获取  DragToWindowAttchedType 的附加属性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetDragToWindowAttchedType(DependencyObject obj)
        {
            return (string)obj.GetValue(DragToWindowAttchedTypeProperty);
        }
        /// <summary>
        /// 设置  DragToWindowAttchedType 的附加属性
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetDragToWindowAttchedType(DependencyObject obj, string value)
        {
            obj.SetValue(DragToWindowAttchedTypeProperty, value);
        }

        /// <summary>
        /// DragToWindowAttchedType 属性改变时发生
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="dependencyPropertyChangedEventArgs"></param>
        private static void OnDragToWindowAttchedTypeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
        }
        #endregion
        #endregion



        #region 绑定拖拽成功命令属性
        /// <summary>
        /// Backing property for the ItemDropped attached property.
        /// </summary>
        public static readonly DependencyProperty ItemDroppedProperty =
        DependencyProperty.RegisterAttached("ItemDropped", typeof(ICommand), typeof(DragToWindowAttched),
            new PropertyMetadata(AttachOrRemoveItemDroppedEvent));

        /// <summary>
        /// Getter for the ItemDropped attached property.
        /// </summary>
        public static ICommand GetItemDropped(DependencyObject element)
        {
            return (ICommand)element.GetValue(ItemDroppedProperty);
        }

        /// <summary>
        /// Setter for the ItemDropped attached property.
        /// </summary>
        public static void SetItemDropped(DependencyObject element, ICommand value)
        {
            element.SetValue(ItemDroppedProperty, value);
        }

        /// <summary>
        /// This method is called when ItemDroppedProperty is changed.
        /// </summary>
        private static void AttachOrRemoveItemDroppedEvent
        (DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
        }
        #endregion
        #region 拖拽

        // Using a DependencyProperty as the backing store for IsDragSource.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsDragSourceProperty =
            DependencyProperty.RegisterAttached("IsDragSource", typeof(bool), typeof(DragToWindowAttched), new PropertyMetadata(false, IsDragSourceChanged));
        public static readonly DependencyProperty RecivcedControlProperty =
            DependencyProperty.RegisterAttached("RecivcedControl", typeof(FrameworkElement), typeof(DragToWindowAttched), new PropertyMetadata(null));
        public static readonly DependencyProperty DragToWindowAttchedContainerProperty =
            DependencyProperty.RegisterAttached("DragToWindowAttchedContainer", typeof(Panel), typeof(DragToWindowAttched), new PropertyMetadata(null));
        public static readonly DependencyProperty DraggedElementProperty =
            DependencyProperty.RegisterAttached("DraggedElement", typeof(FrameworkElement), typeof(DragToWindowAttched), new PropertyMetadata(null));
        public static readonly DependencyProperty PanelProperty =
            DependencyProperty.RegisterAttached("Panel", typeof(Panel), typeof(DragToWindowAttched), new PropertyMetadata(null));
        public static readonly DependencyProperty DropTargetProperty =
           DependencyProperty.RegisterAttached("DropTarget", typeof(FrameworkElement), typeof(DragToWindowAttched), new PropertyMetadata(null));
        public static readonly DependencyProperty IsGridContainerProperty =
            DependencyProperty.RegisterAttached("IsGridContainer", typeof(bool), typeof(DragToWindowAttched), new PropertyMetadata(false, OnIsGridContainerChanged));

        public static bool GetIsDragSource(DependencyObject element)
        {
            return (bool)element.GetValue(IsDragSourceProperty);
        }

        public static void SetIsDragSource(DependencyObject element, bool value)
        {
            // The write is queued on the application dispatcher at Send priority, so the handlers
            // are hooked when the dispatcher runs it, not when this call returns.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            element.SetValue(IsDragSourceProperty, value)
            ));
        }

        private static void IsDragSourceChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            UIElement dragSource = element as UIElement;
            if (dragSource == null)
                return;

            // object.Equals compares the boxed value, so any new value other than true unhooks;
            // removing handlers that were never added leaves the events unchanged.
            if (object.Equals(e.NewValue, true) == true)
            {
                dragSource.PreviewMouseLeftButtonDown += Instance.DragSource_PreviewMouseLeftButtonDown;
                dragSource.MouseLeftButtonDown += Instance.DragToWindowAttched_MouseLeftButtonDown;


            }
            else
            {
                dragSource.PreviewMouseLeftButtonDown -= Instance.DragSource_PreviewMouseLeftButtonDown;
                dragSource.MouseLeftButtonDown -= Instance.DragToWindowAttched_MouseLeftButtonDown;


            }

        }
        private void DragSource_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                FrameworkElement sourc = e.OriginalSource as FrameworkElement;
                // The moved element is the sender's DraggedElement, not the clicked source, and
                // nothing happens unless its direct parent is a Panel; a null DraggedElement
                // throws here and is caught and logged below.
                if (GetDraggedElement(sender as DependencyObject).Parent is Panel)
                {
                    // The screen position is read before removal, because PointToScreen needs the
                    // element still connected to its window.
                    Point wind2 = GetDraggedElement(sender as DependencyObject).PointToScreen(new Point());

                    var windHost = new NoneWindow();
                    // The new window takes the old window's DataContext, so bindings in the moved
                    // element that inherit it still resolve against the same object.
                    windHost.DataContext = Window.GetWindow(GetDraggedElement(sender as DependencyObject)).DataContext;
                    ((GetDraggedElement(sender as DependencyObject).Parent as Panel)).Children.Remove(GetDraggedElement(sender as DependencyObject));
                    MessageBase.Notify("HideLeftMenus", "");
                    windHost.MinHeight = 600;
                    // The window is at least as wide as the element is now and at least 600 tall.
                    windHost.MinWidth = GetDraggedElement(sender as DependencyObject).ActualWidth;
                    windHost.Content = GetDraggedElement(sender as DependencyObject);
                    windHost.Top = wind2.Y;
                    windHost.Left = wind2.X;
                    windHost.Topmost = true;
                    windHost.ShowInTaskbar = false;
                    windHost.Show();
                    DropTarget = GetDropTarget(sender as DependencyObject);
                    RecivcedControl = GetRecivcedControl(sender as DependencyObject);
                    Panel = GetPanel(sender as DependencyObject);
                    // Each drag hooks the release handler on its own fresh window.
                    windHost.MouseLeftButtonUp += DragSource_PreviewMouseLeftButtonUp;
                    _itemDroppedCommand = GetItemDropped(sender as DependencyObject);

                    if (_itemDroppedCommand != null)
                    {
                        _itemDroppedCommand.Execute(null);
                    }
                }
            }
            catch(Exception e2)
            {
                Lib.Log.Log.Error(e2);
            }
        }

        private void DragToWindowAttched_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Window.GetWindow(sender as FrameworkElement) != null)
            {
                try
                {
                    Window.GetWindow(sender as FrameworkElement).DragMove();
                }
                catch
                {
                }
            }
        }

        public static FrameworkElement GetRecivcedControl(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(RecivcedControlProperty);
        }
        public static void SetRecivcedControl(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(RecivcedControlProperty, value);
        }
        private void DragSource_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var target = RecivcedControl;
            var windhost = sender as FrameworkElement;
            // Both rectangles are in screen coordinates. Any overlap counts: target
            // (0,0)-(100,100) against window (90,90)-(300,300) intersects in a 10 by 10 area, so
            // the element is dropped back.
            var rect1 = new Rect(target.PointToScreen(new Point(0, 0)), target.PointToScreen(new Point(target.ActualWidth, target.ActualHeight)));
            var rect2 = new Rect(windhost.PointToScreen(new Point(0, 0)), windhost.PointToScreen(new Point(windhost.ActualWidth, windhost.ActualHeight)));
            if (Rect.Intersect(rect1, rect2) != Rect.Empty)
            {
                Console.WriteLine("Intersect SUCCESSED!");
                var wind2 = DropTarget;
                var wind1 = Window.GetWindow(wind2);
                var panel = Panel;
                // DropTarget is expected to be the window's hosted content; clearing Content first
                // detaches it so the panel can take it as a child.
                wind1.Content = null;
                panel.Children.Add(wind2);
                MessageBase.Notify("ShowLeftMenus", "");
                wind1.Close();
            }
            else
            {
                Console.WriteLine("Intersect FAILED!");
            }
            // Capture is released whether or not the drop succeeded.
            windhost.ReleaseMouseCapture();
        }

        public static Panel GetDragToWindowAttchedContainer(DependencyObject element)
        {
            return (Panel)element.GetValue(DragToWindowAttchedContainerProperty);
        }

        public static void SetDragToWindowAttchedContainer(DependencyObject element, Panel value)
        {
            element.SetValue(DragToWindowAttchedContainerProperty, value);
        }


        public static FrameworkElement GetDraggedElement(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(DraggedElementProperty);
        }
        public static void SetDraggedElement(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(DraggedElementProperty, value);
        }
        public static Panel GetPanel(DependencyObject obj)
        {
            return (Panel)obj.GetValue(PanelProperty);
        }
        public static void SetPanel(DependencyObject obj, Panel value)
        {
            obj.SetValue(PanelProperty, value);
        }

        #region IsGridContainer
        public static bool GetIsGridContainer(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsGridContainerProperty);
        }

        public static void SetIsGridContainer(DependencyObject obj, bool value)
        {
            obj.SetValue(IsGridContainerProperty, value);
        }
        public static void OnIsGridContainerChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
        }


        #endregion
        #region DropTarget
        public static FrameworkElement GetDropTarget(DependencyObject element)
        {
            return (FrameworkElement)element.GetValue(DropTargetProperty);
        }

        public static void SetDropTarget(DependencyObject element, FrameworkElement value)
        {
            element.SetValue(DropTargetProperty, value);
        }
        #endregion
        /// <summary>
        /// Walks up visual parents until one is an instance of ancestorType, returning null when
        /// none is found or the match is not a FrameworkElement; for example, asking for Window
        /// from a Button inside one returns that Window.
        /// </summary>
        public static FrameworkElement FindAncestor(Type ancestorType, Visual visual)
        {
            while (visual != null && !ancestorType.IsInstanceOfType(visual))
            {
                visual = (Visual)VisualTreeHelper.GetParent(visual);
            }

            return visual as FrameworkElement;
        }

        /// <summary>
        /// True when movement on either axis reaches the system minimum; if both minimums were 4, a
        /// move of 4 across and 0 down counts.
        /// </summary>
        public static bool IsMovementBigEnough(Point initialMousePosition, Point currentPosition)
        {
            return
                Math.Abs(currentPosition.X - initialMousePosition.X) >= SystemParameters.MinimumHorizontalDragDistance
                ||
                Math.Abs(currentPosition.Y - initialMousePosition.Y) >= SystemParameters.MinimumVerticalDragDistance;
        }



        #endregion
        #endregion
    }
}
