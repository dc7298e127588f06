/*
 * Code-behind for a file picker view that serves as its own DataContext. Button_Click opens a
 * SelectFileWindow modally and, after it closes, takes two result lists from its FileViewModel:
 * all selected items and the Office ones. Results is the list shown, while TmpResults and
 * TmpOfficeResults keep both sets, so toggling OnlyOfficeFiles swaps Results between them without
 * reopening the window. Deleting or clearing removes entries from all three lists to keep them in
 * step.
 */
using TortaTec.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
namespace TortaTec.View
{
    /// <summary>
    /// selectfileview.xaml 的交互逻辑
    /// </summary>
    public partial class SelectFileView : UserControl
    {
        public ICommand SelectedPathCommand { get; set; }
        public ICommand ClearCommand { get; set; }
        public SelectFileView()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties and commands.
            this.DataContext = this;
            Results = new ObservableCollection<BrowserModel>();
            DeleteItemCommand = new RelayCommand(new Action<object>((obj) =>
            {
                var model = obj as BrowserModel;
                if (model != null)
                {
                    Results.Remove(model);
                    // The stored lists hold deep copies, so entries are matched by FullName rather
                    // than by reference.
                    TmpResults.RemoveAll(t => t.FullName == model.FullName);
                    TmpOfficeResults.RemoveAll(t => t.FullName == model.FullName);
                }
            }));
            // CanExecute for both commands is true only while Results holds at least one item.
            this.SelectedPathCommand = new RelayCommand(() => { }
                , () =>Results.Count!=0);
            this.ClearCommand = new RelayCommand(()=> { },()=>Results.Count!=0);
        }

        public List<BrowserModel> TmpResults = new List<BrowserModel>();
        public List<BrowserModel> TmpOfficeResults = new List<BrowserModel>();
        public ICommand DeleteItemCommand { get; set; }

        public bool OnlyOfficeFiles
        {
            get { return (bool)GetValue(OnlyOfficeFilesProperty); }
            set { SetValue(OnlyOfficeFilesProperty, value); }
        }


        /// <summary>
        /// Defaults to true, so the view starts showing Office files only. Changing it replaces
        /// Results with a new collection copied from the matching stored list, e.g. setting false
        /// shows the contents of TmpResults.
        /// </summary>
        public static readonly DependencyProperty OnlyOfficeFilesProperty =
            DependencyProperty.Register("OnlyOfficeFiles", typeof(bool), typeof(SelectFileView), new PropertyMetadata(true, (sender, arg) =>
            {
                if (arg.NewValue != null)
                {
                    var view = sender as SelectFileView;
                    if (bool.Parse(arg.NewValue.ToString()))
                    {
                        // The new collection holds the same objects as the stored list, so later
                        // deletes still find them there by FullName.
                        view.Results = new ObservableCollection<BrowserModel>(view.TmpOfficeResults);
                    }
                    else
                    {
                        view.Results = new ObservableCollection<BrowserModel>(view.TmpResults);
                    }
                }
            }));


        public ObservableCollection<BrowserModel> Results
        {
            get { return (ObservableCollection<BrowserModel>)GetValue(ResultsProperty); }
            set{ SetValue(ResultsProperty, value); }
        }


        public static readonly DependencyProperty ResultsProperty =
            DependencyProperty.Register("Results", typeof(ObservableCollection<BrowserModel>), typeof(SelectFileView), new PropertyMetadata(null));

        public SelectFileWindow SelectFileWindow
        {
            get; set;
        }
        void Button_Click(object sender, RoutedEventArgs e)
        {
            // A new window is made on each click; ShowDialog blocks until it closes.
            SelectFileWindow = new SelectFileWindow(OnlyOfficeFiles);
            SelectFileWindow.ShowDialog();
            var model = SelectFileWindow.DataContext as ViewModel.FileViewModel;
            // Results is only replaced when both lists are present; otherwise the previous
            // selection stays.
            if (model.ResultOfficeFiles != null && model.ResultModelS != null)
            {
                this.Results = OnlyOfficeFiles ? new ObservableCollection<BrowserModel>(model.ResultOfficeFiles) : new ObservableCollection<BrowserModel>(model.ResultModelS);
                // Deep copies keep the stored lists apart from the window's view model objects.
                this.TmpResults = Extensions.DeepCopy(model.ResultModelS.ToList());
                this.TmpOfficeResults = Extensions.DeepCopy(model.ResultOfficeFiles);
            }
        }

        /// <summary>
        /// Results is emptied in place, so its bindings see the change without a new collection.
        /// </summary>
        void clear(object sender, RoutedEventArgs e)
        {
            this.Results.Clear();
            this.TmpResults.Clear();
            this.TmpOfficeResults.Clear();
        }
        /// <summary>
        /// Turns the vertical wheel into horizontal scrolling, one line per notch: a positive Delta
        /// (wheel forward) scrolls right, a negative one scrolls left.
        /// </summary>
        private void listBox_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            var listbox = (ItemsControl)sender;
            var scrollBar = FindVisualChild<ScrollViewer>(listbox);
            if (scrollBar != null)
            {
                var direction = e.Delta;
                if (direction > 0)
                {
                    scrollBar.LineRight();
                }
                if (direction < 0)
                {
                    scrollBar.LineLeft();
                }
            }
        }
        /// <summary>
        /// 在可视树中向下查找第一个类型为T的子控件
        /// </summary>
        /// <param name="obj">父控件，需要查找它的一个类型为T的子控件</param>
        /// <typeparam name="T">要查找的子控件类型</typeparam>
        /// <returns>返回第一个类型为T的子控件</returns>
        public static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            // Depth-first: each child's whole subtree is searched before its next sibling, so the
            // result is the first match in that order, not necessarily the shallowest. The
            // starting object itself is not tested, and a null start or no match returns null.
            if (obj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                    //child为要找的项
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }
                    else
                    {
                        T childOfChild = FindVisualChild<T>(child);
                        if (childOfChild != null)
                            return childOfChild;
                    }

                }
            }
            return null;
        }
    }
}
