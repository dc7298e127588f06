/*
 * Lets the user browse disks and folders in a tree and a list, and returns the chosen path to a
 * SelectFolderViewModel held by the host window. On Loaded it creates a FolderViewModel and a
 * PathModel and links them, so Model and FolderViewModel.Model refer to the same object. Every
 * handler below needs that link in place. Tree selection, double clicks, list selection and the up
 * button all work by changing Model.Path and Model.ModelType. The text "计算机" in Path stands for
 * the top level that lists the drives. The OK handler reads that path and either confirms the
 * dialog or offers the default folder.
 */
using Client.Basic;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.ViewModel;
using TortaTec;
using TortaTec.Common;
using TortaTec.Model;
using TortaTec.ViewModel;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Controls.View
{
    /// <summary>
    /// SelectFolderDetail.xaml 的交互逻辑
    /// </summary>
    public partial class SelectFolderDetail : UserControl
    {
        public PathModel Model { get; set; }
        public FolderViewModel FolderViewModel { get; set; }

        public SelectFolderDetail()
        {
            InitializeComponent();

            Loaded += SelectFolderDetail_Loaded;
        }

        /// <summary>
        /// Every handler here uses Model or FolderViewModel, and both are null until this handler
        /// has run.
        /// </summary>
        private void SelectFolderDetail_Loaded(object sender, RoutedEventArgs e)
        {
            FolderViewModel = new FolderViewModel();
            DataContext = FolderViewModel;
            Model = new PathModel(this);
            FolderViewModel.Model = Model;
        }

        /// <summary>
        /// 清楚缓存
        /// </summary>
        public void ClearCache()
        {

            // The resource keyed "fic" must be a FileToIconConverter, or the cast leaves fic null.
            var fic = Resources["fic"] as FileToIconConverter;
            fic.ClearInstanceCache();

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The selected node sets both the view type and the path. A Computer node switches to the
        /// drive list, and any other node goes to its FullName.
        /// </summary>
        private void treeview_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var item = (sender as TreeView).SelectedItem as BrowserModel;
            if (item == null)
            {
                return;
            }
            var Path = item.FullName;
            Model.ModelType = item.Type;
            if (Model.ModelType == FolderBrowserModelType.Computer)
            {

                Model.Path = "计算机";
                var drivesinfo = DriveInfo.GetDrives();

            }
            else
            {
                Model.Path = Path;
            }
        }

        /// <summary>
        /// Records the press position relative to listMenu, then opens a folder on a left double
        /// click if the selected entry is an existing directory.
        /// </summary>
        private void list_MouseDown(object sender, MouseButtonEventArgs e)
        {
            location = e.GetPosition(listMenu);
            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                if (listMenu.SelectedValue is ListBoxItem)
                {
                    var tag = (listMenu.SelectedValue as ListBoxItem).DataContext as BrowserModel;
                    if (Directory.Exists(tag.FullName))
                    {
                        FolderViewModel.Model.ModelType = FolderBrowserModelType.Disk;
                        // Model and FolderViewModel.Model are one object, so this chained
                        // assignment sets the same Path twice.
                        FolderViewModel.Model.Path = Model.Path = tag.FullName;
                        e.Handled = true;
                    }
                }
            }



        }

        /// <summary>
        /// Goes up one level. A drive root such as C:\ has no parent, so it switches to the drive
        /// list, while C:\Users becomes C:\.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (Directory.GetParent(Model.Path) == null)
            {
                Model.ModelType = FolderBrowserModelType.Computer;
                FolderViewModel.Model.Path = Model.Path = "计算机";
            }
            else
            {
                // The sentinel "计算机" is a relative path, so GetParent resolves it against the
                // current directory and does not return null. That is why the top level is
                // detected here and not in the first branch.
                if (Model.Path == "计算机")
                {
                    MessageBase.Info("已到顶层目录！", null, MessageType.OK_Single_Simple);
                }
                else
                {
                    FolderViewModel.Model.Path = Model.Path = Directory.GetParent(Model.Path).FullName;
                }
            }
        }

        /// <summary>
        /// Last press position inside listMenu, written by list_MouseDown.
        /// </summary>
        private Point location;


        //确定
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // The host window's DataContext must be a CallBackNotification whose Content is the
            // SelectFolderViewModel.
            var win = Window.GetWindow(this);
            var content = (win.DataContext as CallBackNotification).Content;
            var datacontext = content as SelectFolderViewModel;
            if (FolderViewModel.Model.Path == "计算机")
            {
                // The drive list is not a valid folder. Choosing yes runs the default-folder
                // command and closes the window, and choosing no does nothing.
                MessageBase.Confirm("当前路径无效。\r\n 是否设置为默认路径？", new Action(() =>
                {
                    datacontext.SetToDefaultFolderCommand.Execute(null);
                    Window.GetWindow(this).Close();
                }), () => { }, true);
            }
            else
            {
                // The path is written back before Confirmed is set and FinishInteraction is
                // raised, so the caller sees the final FolderPath.
                datacontext.FolderPath = FolderViewModel.Model.Path;
                (datacontext.Notification as ICallBackNotification).Confirmed = true;
                datacontext.FinishInteraction?.Invoke();
            }
        }


        /// <summary>
        /// Same navigation as a double click, but it happens on single selection. The Path change
        /// is bracketed with CanSetDir false and then true, so anything that reads CanSetDir during
        /// the change sees false.
        /// </summary>
        private void listMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listMenu.SelectedValue is ListBoxItem)
            {
                var tag = (listMenu.SelectedValue as ListBoxItem).DataContext as BrowserModel;
                if (Directory.Exists(tag.FullName))
                {
                    FolderViewModel.Model.ModelType = FolderBrowserModelType.Disk;
                    Model.CanSetDir = false;
                    FolderViewModel.Model.Path = Model.Path = tag.FullName;
                    Model.CanSetDir = true;
                    e.Handled = true;
                }
            }
        }
    }
}
