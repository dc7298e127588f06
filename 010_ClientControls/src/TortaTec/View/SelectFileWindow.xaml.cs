/*
 * Drives a WPF file picker: a tree of root locations, a list of entries inside the current folder,
 * and a canvas over the list where a dragged rectangle selects entries. The constructor creates
 * one PathModel, hands the same instance to a new FileViewModel, and sets that view model as
 * DataContext, so the window and its bindings share one path state. The drag handlers share the
 * location and rect fields: a press records the start point, a move resizes the rectangle and
 * selects the entries it touches, and a release hides it. A double-click on a folder opens it and
 * sets isdoubleclick, which mutes the drag handlers until the next single click clears it. Tree
 * selection and the up button write Model.Path directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Shapes;
using TortaTec.Common;
using TortaTec.Model;
using Client.Basic;

namespace TortaTec.View
{
    /// <summary>
    /// SelectFileWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SelectFileWindow : Window
    {


        /// <summary>
        /// Backs ResultModelS with a dependency property defaulting to null and no change callback,
        /// so the list can take part in WPF binding.
        /// </summary>
        public static readonly DependencyProperty ResultModelSProperty = DependencyProperty.Register("ResultModelS", typeof(List<BrowserModel>),
           typeof(SelectFileWindow), new PropertyMetadata(null));

        public List<BrowserModel> ResultModelS
        {
            get { return (List<BrowserModel>)GetValue(ResultModelSProperty); }
            set
            {
                SetValue(ResultModelSProperty, value);
            }
        }




        /// <summary>
        /// 设置属性的地方
        /// </summary>
        public PathModel Model { get; set; }
        
        /// <summary>
        /// The view model used as DataContext; its Model is the same PathModel object as this
        /// window's Model once the constructor has run.
        /// </summary>
        public TortaTec.ViewModel.FileViewModel FileViewModel { get; set; }

        /// <summary>
        /// Backs ResultOfficeFiles; the default is null, but the constructor replaces it with an
        /// empty list.
        /// </summary>
        public static readonly DependencyProperty ResultOfficeFilesProperty = DependencyProperty.Register("ResultOfficeFiles", typeof(List<BrowserModel>),
          typeof(SelectFileWindow), new PropertyMetadata(null));

        public List<BrowserModel> ResultOfficeFiles
        {
            get { return (List<BrowserModel>)GetValue(ResultOfficeFilesProperty); }
            set
            {
                SetValue(ResultOfficeFilesProperty, value);
            }
        }


        /// <summary>
        /// Start point of the current press, relative to listMenu; the selection rectangle spans
        /// from here to the cursor.
        /// </summary>
        private Point location;
        /// <summary>
        /// Selection rectangle, created on the first real drag movement and then reused for later
        /// drags; releasing the mouse hides it rather than removing it.
        /// </summary>
        private Rectangle rect;
        /// <summary>
        /// 是否只有Office文件显示
        /// </summary>
        private bool onlyoffice = false;

        /// <summary>
        /// listbox双击时，作出的判断
        /// </summary>
        private bool isdoubleclick;

        public SelectFileWindow(bool _onlyoffice = false)
        {
            InitializeComponent();
            // The same office-only flag goes to the view model and to PathModel, so both filter
            // alike.
            FileViewModel = new TortaTec.ViewModel.FileViewModel(_onlyoffice);
            onlyoffice = _onlyoffice;
            this.Model = new PathModel(this, onlyoffice);
            // Model is linked before DataContext is set, so the bindings already find a PathModel
            // on the view model.
            FileViewModel.Model = this.Model;
            this.DataContext = FileViewModel;
            ResultOfficeFiles = new List<BrowserModel>();
            // A preview handler on the window sees every mouse release, so letting go outside the
            // canvas still ends a drag.
            this.PreviewMouseUp += MainWindow_PreviewMouseUp;
        }

        private void MainWindow_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releases whose source is the ListBox or a GridSplitter are passed over here; a
            // release from any other source hides the rectangle.
            if (!(e.Source is ListBox) && !(e.Source is GridSplitter))
            {
                CanvasMouseUp();
            }
        }

        /// <summary>
        /// 清空转换工具的静态缓存
        /// </summary>
        public void ClearCache()
        {
            // Relies on the resource keyed fic being a FileToIconConverter.
            FileToIconConverter t = this.Resources["fic"] as FileToIconConverter;
            t.ClearInstanceCache();
        }

        private void list_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The start point is stored on every press, double-clicks included.
            location = e.GetPosition(listMenu);
            // A second left click counts as a double-click; any other press clears isdoubleclick,
            // which switches drag selection back on.
            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                // SelectedValue is only acted on when it is a ListBoxItem container whose
                // DataContext holds the BrowserModel.
                if (this.listMenu.SelectedValue is ListBoxItem)
                {
                    isdoubleclick = true;
                    //选中的model
                    BrowserModel model = (this.listMenu.SelectedValue as ListBoxItem).DataContext as BrowserModel;
                    // Only folders are opened; double-clicking a file sets isdoubleclick but
                    // leaves the path as it is. Handled stops the event from bubbling to the outer
                    // elements.
                    if (Directory.Exists(model.FullName))
                    {
                        FileViewModel.Model.Path = this.Model.Path = model.FullName;
                        e.Handled = true;//取消传播 防止外层
                    }
                }
            }
            else
            {
                isdoubleclick = false;
            }

        }


        private void canvas_LeftMouseDown(object sender, MouseButtonEventArgs e)
        {
            // While a double-click is in effect, a press does not move the start point.
            if (isdoubleclick == true)
                return;
            location = e.GetPosition(listMenu);
        }

        private void canvas_LeftMouseUp(object sender, MouseButtonEventArgs e)
        {
            CanvasMouseUp();

        }

        /// <summary>
        /// Public so that other code can end a drag; it hides the rectangle but keeps it, and does
        /// nothing while isdoubleclick is set.
        /// </summary>
        public void CanvasMouseUp()
        {
            if (isdoubleclick == true)
                return;
            if (rect != null)
            {
                rect.Visibility = Visibility.Hidden;
            }
        }

        private void canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (isdoubleclick == true)
                return;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                //鼠标离开ListBox的边界时，停止选择，并将rect隐藏
                if (Mouse.GetPosition(listMenu).X < 0 || Mouse.GetPosition(listMenu).Y < 0)
                {
                    CanvasMouseUp();
                    return;
                }

                var currPoint = e.GetPosition(listMenu);

                // The rectangle is built only once the cursor has left the start point and none
                // exists yet; GetRetSb must run after the assignment because it targets the rect
                // field.
                if (currPoint != location && rect == null)
                {
                    //创建矩形
                    rect = new Rectangle()
                    {
                        Stroke = Brushes.Green,
                        StrokeThickness = 2,
                        Fill = Brushes.Transparent,
                        RadiusX = 5,
                        RadiusY = 5,
                        StrokeDashArray = new DoubleCollection(new double[] { 5, 2, 1, 2 }),
                    };

                    //添加到画布
                    canvas.Children.Add(rect);

                    GetRetSb();
                }

                // Reached with rect still null when the cursor has not moved from the start point
                // and no rectangle exists yet.
                if (rect == null) return;

                //矩形的宽高
                rect.Width = Math.Abs(currPoint.X - location.X);
                // Example: with a start of (100,50) and a cursor at (40,80), width is 60 and
                // height is 30, and the left and top set below become 40 and 50.
                rect.Height = Math.Abs(currPoint.Y - location.Y);

                //矩形的位置
                Canvas.SetLeft(rect, Math.Min(currPoint.X, location.X));
                Canvas.SetTop(rect, Math.Min(currPoint.Y, location.Y));



                rect.Visibility = Visibility.Visible;

                //获取矩形的绝对位置的矩形区域,目的是判断画出的矩形是否有相交的项,如果不转换就会出现错误rect.Left
                var first = rect.TranslatePoint(new Point(0, 0), listMenu);
                Rect rectRange = new Rect(first.X, first.Y, rect.ActualWidth, rect.ActualHeight);



                // Every item is tested on every move, using the size stored in its BrowserModel.
                // Both the container and the model are updated, so entries the band no longer
                // touches are deselected. The loop cast expects each item to be a ListBoxItem.
                foreach (ListBoxItem item in listMenu.Items)//遍历子项
                {
                    var second = item.TranslatePoint(new Point(0, 0), listMenu);
                    Rect itemRange = new Rect(second.X, second.Y, (item.DataContext as BrowserModel).Width, (item.DataContext as BrowserModel).Height);

                    if (itemRange.IntersectsWith(rectRange))
                    {
                        ((listMenu.Items[listMenu.Items.IndexOf(item)] as ListBoxItem).DataContext as BrowserModel).IsSelected = (listMenu.Items[listMenu.Items.IndexOf(item)] as ListBoxItem).IsSelected = true;
                    }
                    else
                    {
                        ((listMenu.Items[listMenu.Items.IndexOf(item)] as ListBoxItem).DataContext as BrowserModel).IsSelected = (listMenu.Items[listMenu.Items.IndexOf(item)] as ListBoxItem).IsSelected = false;
                    }
                }
            }
        }
        private void Rect_Loaded(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("!");
        }

        /// <summary>
        /// Makes the dashed border appear to march by animating the rectangle's StrokeDashOffset
        /// toward 30 over one second, forever.
        /// </summary>
        private void GetRetSb()
        {

            Storyboard sb = new Storyboard();

            DoubleAnimationUsingKeyFrames da = new DoubleAnimationUsingKeyFrames();

            // The animation has a single key frame at one second, so it runs from the offset's
            // current value up to 30.
            da.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = TimeSpan.FromSeconds(1), Value = 30 });

            Storyboard.SetTargetProperty(da, new PropertyPath("(Shape.StrokeDashOffset)"));
            Storyboard.SetTarget(da, rect);

            sb.Children.Add(da);
            sb.RepeatBehavior = RepeatBehavior.Forever;
            // Begin(this) uses the window as the containing object for the storyboard.
            sb.Begin(this);


        }

        #region 事件

        /// <summary>
        /// 树形控件的item改变时
        /// 1、让modelType取model类型
        /// 2、让model的path变成当前选中的path
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Sets ModelType first; the Computer node has a null FullName, so the path is set to
            // the fixed string that Button_Click_1 also checks.
            BrowserModel type = (sender as TreeView).SelectedItem as BrowserModel;
            string path = type.FullName;
            this.Model.ModelType = type.Type;
            if (this.Model.ModelType == FolderBrowserModelType.Computer)
            {
                this.Model.Path = "计算机";
                return;
            }
            this.Model.Path = path;
        }

        /// <summary>
        /// 返回上级目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // The computer root has no parent. Directory.GetParent returns null at a drive root
            // such as C:\, so nothing happens there either; C:\Users\Docs would go up to C:\Users.
            if (this.Model.Path == "计算机")
                return;
            DirectoryInfo parent = Directory.GetParent(this.Model.Path);
            if (parent == null)
                return;
            FileViewModel.Model.Path = this.Model.Path = parent.FullName;
        }
        #endregion
    }
}
