/*
 * Code-behind for a folder-selection control that builds its own SelectFolderViewModel as
 * DataContext and pushes two dependency properties into it. ChangePathCommand and FolderPath reach
 * the view model only through their property-changed callbacks, one way from control to view
 * model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Input.StylusPlugIns;

namespace Client.Controls.View
{
    /// <summary>
    /// SelectFolderView.xaml 的交互逻辑
    /// </summary>
    public partial class SelectFolderView : UserControl
    {
        public SelectFolderView()
        {
            InitializeComponent();

            // Created before any callback can run, since both callbacks cast DataContext to this
            // view model; the next line copies the still-null default command.
            this.DataContext = new ViewModel.SelectFolderViewModel();
            (this.DataContext as ViewModel.SelectFolderViewModel).ChangePathCommand = ChangePathCommand;
        }

        /// <summary>
        /// 依赖属性ChangePathCommand
        /// </summary>
        public static readonly DependencyProperty ChangePathCommandProperty = DependencyProperty.Register("ChangePathCommand", typeof(ICommand), typeof(SelectFolderView), new PropertyMetadata(null, (sender, e) =>
        {
            // Null is skipped, so clearing the command leaves the view model's previous one in
            // place.
            if (e.NewValue != null)
            {
                var view = sender as SelectFolderView;
                (view.DataContext as ViewModel.SelectFolderViewModel).ChangePathCommand = e.NewValue as ICommand;
            };
        }));
        /// <summary>
        /// 选择路径改变
        /// </summary>
        public ICommand ChangePathCommand
        {
            get { return (ICommand)GetValue(ChangePathCommandProperty); }
            set { SetValue(ChangePathCommandProperty, value); }
        }

        /// <summary>
        /// 依赖属性FolderPath
        /// </summary>
        public static readonly DependencyProperty FolderPathProperty = DependencyProperty.Register("FolderPath", typeof(string), typeof(SelectFolderView), new PropertyMetadata("", (sender, e) =>
        {
            // The callback runs only on a change from the empty default; a null path is ignored,
            // leaving the view model's old path.
            if (e.NewValue != null)
            {
                var view = sender as SelectFolderView;
                (view.DataContext as ViewModel.SelectFolderViewModel).FolderPath = e.NewValue.ToString();
            };
        }));
        /// <summary>
        /// 路径
        /// </summary>
        public string FolderPath
        {
            get { return (string)GetValue(FolderPathProperty); }
            set { SetValue(FolderPathProperty, value); }
        }
    }
}
