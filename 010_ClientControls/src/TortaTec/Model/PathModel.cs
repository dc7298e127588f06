using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using TortaTec.Common;

namespace TortaTec.Model
{
    /// <summary>
    /// 浏览器的当前位置。Path改变（且CanSetDir）时，在视图的listMenu中列出该位置的内容：
    /// “计算机”列出各磁盘，文件夹列出其中未隐藏的子文件夹，选择文件时还有文件（onlyOffice时只有Office文件）。
    /// 每项是一个ListBoxItem，DataContext为BrowserModel，选中状态与BrowserModel.IsSelected同步
    /// </summary>
    public class PathModel : ViewModelBase
    {
        /// <summary>
        /// Must be a view that contains a ListBox named "listMenu" and can find an IValueConverter
        /// resource "fic". SetDir looks both up by name.
        /// </summary>
        private readonly FrameworkElement _view;
        private readonly bool _withFiles;
        private readonly bool _onlyOffice;
        private string _path;
        private List<BrowserModel> _files = new List<BrowserModel>();

        /// <summary>
        /// 文件选择窗口
        /// </summary>
        public PathModel(Window view, bool onlyOffice)
        {
            _view = view;
            _withFiles = true;
            _onlyOffice = onlyOffice;
        }

        /// <summary>
        /// 文件夹选择
        /// </summary>
        public PathModel(UserControl view)
        {
            _view = view;
        }

        public FolderBrowserModelType ModelType { get; set; }

        /// <summary>
        /// 为false时改变Path不重新列出内容（只选中该文件夹）
        /// </summary>
        public bool CanSetDir { get; set; } = true;

        /// <summary>
        /// 当前列出的项
        /// </summary>
        public IEnumerable<BrowserModel> Files => _files;

        /// <summary>
        /// The value is stored and announced even when CanSetDir is false. Only the relisting is
        /// skipped then.
        /// </summary>
        public string Path
        {
            get => _path;
            set
            {
                _path = value;
                Raise("Path");
                if (CanSetDir)
                {
                    SetDir();
                }
            }
        }

        private void SetDir()
        {
            // _files is replaced before the ListBox is rebuilt, so Files always matches the listed
            // items.
            _files = ReadItems();
            // The cast throws if "listMenu" is not a ListBox. If the name is missing, Items.Clear
            // throws.
            var list = (ListBox)_view.FindName("listMenu");
            // If "fic" is missing this is null, and every item gets an image with no source.
            var icons = _view.TryFindResource("fic") as IValueConverter;
            list.Items.Clear();
            foreach (var model in _files)
            {
                list.Items.Add(CreateItem(model, icons));
            }
        }

        private List<BrowserModel> ReadItems()
        {
            // A path that is not an existing directory, such as "计算机", lists the ready drives when
            // ModelType is Computer. Otherwise it lists nothing.
            if (!Directory.Exists(_path))
            {
                return ModelType != FolderBrowserModelType.Computer ? new List<BrowserModel>()
                    : DriveInfo.GetDrives().Where(drive => drive.IsReady)
                        .Select(drive => new BrowserModel { FileName = drive.Name, FullName = drive.Name, Type = FolderBrowserModelType.Disk }).ToList();
            }
            // Once a real directory is listed, a Computer type becomes Disk. The next
            // non-directory path then lists nothing instead of drives.
            if (ModelType == FolderBrowserModelType.Computer)
            {
                ModelType = FolderBrowserModelType.Disk;
            }
            var officeTypes = new[] { FolderBrowserModelType.DOC, FolderBrowserModelType.DOCX, FolderBrowserModelType.XLS, FolderBrowserModelType.XLSX };
            // A null result is treated as an empty folder.
            return (_path.GetDirectoryChildrenItems(true, _withFiles, false) ?? new List<FileSystemInfo>())
                .Select(item => new BrowserModel { FileName = item.Name, FullName = item.FullName, Type = item.FullName.IsOfficeFile() })
                .Where(model => model.Type == FolderBrowserModelType.Directory || !_onlyOffice || officeTypes.Contains(model.Type))
                .ToList();
        }

        private static ListBoxItem CreateItem(BrowserModel model, IValueConverter icons)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(new Image
            {
                Width = 16,
                Height = 16,
                Margin = new Thickness(0, 0, 4, 0),
                Source = icons?.Convert(model.FullName, typeof(ImageSource), null, CultureInfo.CurrentCulture) as ImageSource
            });
            panel.Children.Add(new TextBlock { Text = model.FileName });
            var item = new ListBoxItem { DataContext = model, Content = panel, ToolTip = model.FullName };
            // Two-way against the BrowserModel, so a selection made in code or by the mouse shows
            // up on both sides.
            item.SetBinding(ListBoxItem.IsSelectedProperty, new Binding("IsSelected") { Mode = BindingMode.TwoWay });
            // The rendered size is kept on the model, because the rubber-band selection in
            // SelectFileWindow builds each item's bounds from it.
            item.SizeChanged += (sender, e) =>
            {
                model.Width = e.NewSize.Width;
                model.Height = e.NewSize.Height;
            };
            return item;
        }
    }
}
