/*
 * A bindable tree node for a folder browser, holding a name, full path, icon path and selection
 * and expansion flags, each raising a change notification through the base class when set. Setting
 * Type also picks the icon path. Children are built on first read: a Computer node lists the
 * logical drives that exist as Disk nodes, Directory and Disk nodes list their non-hidden
 * subfolders through ExplorerHelper, and other types get an empty collection. Because children are
 * only built when Children is read, the tree loads one level at a time.
 */
using TortaTec.Common;
using System;
using System.IO;
using System.Collections.ObjectModel;

namespace TortaTec
{
    public class BrowserModel : ViewModelBase
    {


        /// <summary>
        /// Null until Children is first read, then cached, so later reads do not rescan the disk
        /// and do not see folders added since.
        /// </summary>
        ObservableCollection<BrowserModel> children;
        string itemImagePath;
        FolderBrowserModelType type;
        private bool _isselect;

        private bool _isexpand;

        private string _fileName;

        private string _fullName;

        private double _height;

        private double _width;

        public string ExtensionName
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isselect;
            }
            set
            {
                _isselect = value;
                this.Raise("IsSelected");
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isexpand;
            }
            set
            {
                _isexpand = value;
                Raise("IsExpanded");
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                Raise("FileName");
            }
        }

        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                _fullName = value;
                Raise("FullName");
            }
        }

        public string ItemImagePath
        {
            get
            {
                return itemImagePath;
            }
            set
            {
                 itemImagePath = value;
                Raise("ItemImagePath");
            }
        }

        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                Raise("Height");
            }
        }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                Raise("Width");
            }
        }

        /// <summary>
        /// ItemImagePath is set before the field, and Type itself raises no change notification.
        /// </summary>
        public FolderBrowserModelType Type
        {
            get
            {
                return type;
            }
            set
            {
                // Types without a case, such as File or Other, get the folder icon.
                switch (value)
                {
                    case FolderBrowserModelType.Directory:
                        this.ItemImagePath = (ImagePathHelper.FolderIconPath);
                        break;
                    case FolderBrowserModelType.Computer:
                        this.ItemImagePath = (ImagePathHelper.ComputerIconPath);
                        break;
                    case FolderBrowserModelType.Desktop:
                        this.ItemImagePath = (ImagePathHelper.DesktopIconPath);
                        break;
                    case FolderBrowserModelType.Disk:
                        this.ItemImagePath = (ImagePathHelper.DiskIconPath);
                        break;
                    default:
                        this.ItemImagePath = (ImagePathHelper.FolderIconPath);
                        break;
                }
                type = value;
            }
        }

        public ObservableCollection<BrowserModel> Children
        {
            get
            {
                try
                {
                    if (children == null)
                    {
                        // The collection is cached before it is filled, so if filling fails part
                        // way the next read returns the partial collection instead of retrying.
                        children = new ObservableCollection<BrowserModel>();
                        switch (this.Type)
                        {
                            case FolderBrowserModelType.Computer:
                                foreach (string item in Environment.GetLogicalDrives())
                                {
                                    // Directory.Exists is false for a drive that is not ready,
                                    // such as an empty optical drive, so such drives are left out.
                                    if (System.IO.Directory.Exists(item))
                                    {
                                        var m = new BrowserModel();
                                        m.FileName = item;
                                        m.FullName = item;
                                        m.Type = FolderBrowserModelType.Disk;
                                        // InvokeAdd adds on the UI thread and waits for it, while
                                        // the folder branch below adds directly.
                                        children.InvokeAdd(m);
                                    }
                                }
                                break;
                            case FolderBrowserModelType.Directory:
                            case FolderBrowserModelType.Disk:
                                // Asks for subfolders only, without hidden ones; each child keeps
                                // the Directory type set by the constructor, so it expands the
                                // same way. If the helper logs an error and returns null, the loop
                                // throws and the catch turns it into a null result.
                                foreach (var item in ExplorerHelper.GetDirectoryChildrenItems(this.FullName, true, false, false))
                                {
                                    var m = new BrowserModel() { FileName = item.Name, FullName = item.FullName };
                                    children.Add(m);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    return children;
                }
                catch (Exception)
                {
                    // Any failure, such as an unreadable folder, yields null instead of a
                    // collection.
                    return null;
                }
            }


        }

        public BrowserModel()
        {
            // Nodes created while listing a folder therefore get the folder icon and expand as
            // folders.
            Type = FolderBrowserModelType.Directory;
        }
    }
}
