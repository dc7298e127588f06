/*
 * View model built on the same lines as FileViewModel, with the same properties, commands and
 * recursive Office file search into the shared ret list, but without an office-only flag in its
 * constructor. Its EnsureCommand only replaces ret, so a search runs only when a caller subscribes
 * to AsyncgETLIST, which reads the selected entries from Model.Files and returns ret, or null
 * after a cancel. The tree roots are loaded by a background worker that queues the whole job back
 * onto the UI dispatcher, so the Desktop listing itself runs on the UI thread.
 */
using TortaTec.Common;
using Client.Basic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;
using System.Reactive.Linq;
using System.IO;
using TortaTec.Model;
using System.Windows.Threading;

namespace TortaTec.ViewModel
{
    public class FolderViewModel : TortaTec.Common.ViewModelBase
    {
        /// <summary>
        /// Selected entries published through a property; nothing in this class assigns it.
        /// </summary>
        private List<BrowserModel> _ResultModelS;
        public List<BrowserModel> ResultModelS
        {
            get { return _ResultModelS; }
            set
            {
                _ResultModelS = value;
                Raise("ResultModelS");
            }
        }
        /// <summary>
        /// Plain public field for found Office files; this class never fills it.
        /// </summary>
        public List<BrowserModel> ResultOfficeFiles = new List<BrowserModel>();
        /// <summary>
        /// Shared accumulator for the search methods; it is replaced by EnsureCommand and set to
        /// null when a cancel is seen.
        /// </summary>
        public List<BrowserModel> ret = new List<BrowserModel>();

        /// <summary>
        /// Tree roots: Desktop, Computer, then the Desktop's subfolders, in that order.
        /// </summary>
        private ObservableCollection<BrowserModel> fileBrowserModels;


        private BrowserModel _userSelectedItem;

        /// <summary>
        /// 实体
        /// </summary>
        private TortaTec.Model.PathModel _model;

        /// <summary>
        /// 是否只有Office文件显示
        /// </summary>
        private bool _onlyoffice;

        private bool _isclose;


        private ObservableCollection<BrowserModel> _results;

        public ObservableCollection<BrowserModel> FolderBrowserModels
        {
            get
            {
                return fileBrowserModels;
            }
            set
            {
                fileBrowserModels = value;
                Raise("FolderBrowserModels");
            }
        }
        public BrowserModel UserSelectedItem
        {
            get
            {
                return _userSelectedItem;
            }
            set
            {
                _userSelectedItem = value;
                Raise("UserSelectedItem");
            }
        }
        public ICommand SelectedPathCommand { get; set; }
        public ICommand ReturnPreviousCommand { get; set; }
        public ICommand TestCommand
        {
            get
            {
                return new RelayCommand(() => {
                    BrowserModel i = UserSelectedItem;
                });
            }
            set { }
        }

        public TortaTec.Model.PathModel Model
        {
            get
            {
                return _model;

            }
            set
            {
                _model = value;
                Raise("Model");
            }
        }

        public bool OnlyOffice
        {
            get
            {
                return _onlyoffice;
            }
            set
            {
                _onlyoffice = value;
                Raise("OnlyOffice");
            }
        }


        public bool IsClose
        {
            get
            {
                return _isclose;
            }
            set
            {
                _isclose = value;
                Raise("IsClose");
            }
        }

        public ObservableCollection<BrowserModel> Results
        {
            get
            {
                return _results;
            }
            set
            {
                _results = value;
                Raise("Results");
            }
        }

        public ICommand EnsureCommand { get; set; }

        /// <summary>
        /// Each get returns a new command that sets IsCancel on the UI thread; a running search
        /// reacts at its next IsCancel check.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        IsCancel = true;//运用适当的方式取消处理
                    }));
                });
            }
        }

        public FolderViewModel()
        {
            fileBrowserModels = new ObservableCollection<BrowserModel>();
            // The worker only posts the loading job to the dispatcher, so the constructor returns
            // before any root exists.
            var worker = new BackgroundWorker();
            worker.DoWork += LoadInitItemsBgWorker_DoWork;
            worker.RunWorkerAsync();

            SelectedPathCommand = new RelayCommand(() =>//执行的命令
            {

            });

            ReturnPreviousCommand = new RelayCommand(() =>//执行的命令
            {


            }, () =>
            {
                // Always true, so the command stays enabled even at the Computer root or when
                // Model is unset.
                return true;

            });

            EnsureCommand = new RelayCommand(() =>//执行的命令
            {
                // Only replaces ret; it starts no search and does not set IsClose.
                ret = new List<BrowserModel>();
            });
        }



        /// <summary>
        /// 异步获取选中项中的Office文件
        /// </summary>
        public IObservable<List<BrowserModel>> AsyncgETLIST()
        {
            // Starts gETLIST at once on Rx's default scheduler; the returned observable yields the
            // list a single time.
            return Observable.ToAsync(() => gETLIST())();
        }

        private List<BrowserModel> gETLIST()
        {

            // Snapshot of the entries selected at call time; Model must already be set.
            var list = this.Model.Files.ToList().FindAll(T => T.IsSelected == true).ToList();
            for (int i = 0; i < list.Count; i++)
            {
                // The result goes into ret, so the return value is not kept.
                GetOfficeFiles(list[i].FullName);
                // Checked once per top-level entry, after that entry's whole search.
                if (IsCancel)
                {
                    ret = null;
                    break;
                }
            }
            return ret;
        }


        private List<BrowserModel> GetOfficeFiles(string dirpath)
        {

            // A selected Office file is taken as one result; any other path goes to the recursive
            // walk.
            if (dirpath.IsOfficeFile() == FolderBrowserModelType.DOC ||
                dirpath.IsOfficeFile() == FolderBrowserModelType.DOCX ||
                dirpath.IsOfficeFile() == FolderBrowserModelType.XLS ||
                dirpath.IsOfficeFile() == FolderBrowserModelType.XLSX)
            {
                ret.Add(new BrowserModel()
                {
                    Type = dirpath.IsOfficeFile(),
                    FileName = Path.GetFileName(dirpath),
                    FullName = dirpath
                });
            }
            else
            {
                // A pending cancel skips the walk and returns null, while ret keeps what it
                // already holds.
                if (IsCancel)
                {
                    return null;
                }
                GetOfficeFile(dirpath);
            }
            return ret;
        }

        private void GetOfficeFile(string dirpath)
        {
            // A null listing becomes an empty list, so the loop simply does nothing.
            var items = dirpath.GetDirectoryChildrenItems(true, true, false);
            if (items == null) items = new List<FileSystemInfo>() { };
            for (int i = 0; i < items.Count; i++)
            {
                // Checked before every child, so a cancel unwinds every level of the recursion on
                // its next pass.
                if (IsCancel)
                {
                    ret = null;
                    return;
                }
                // Example: a folder holding x.xlsx and sub\y.doc yields two flat entries, each
                // with its own type, file name and full path.
                if (items[i].FullName.IsOfficeFile() == FolderBrowserModelType.DOC ||
                 items[i].FullName.IsOfficeFile() == FolderBrowserModelType.DOCX ||
                 items[i].FullName.IsOfficeFile() == FolderBrowserModelType.XLS ||
                 items[i].FullName.IsOfficeFile() == FolderBrowserModelType.XLSX)
                {
                    ret.Add(new BrowserModel()
                    {
                        Type = items[i].FullName.IsOfficeFile(),
                        FileName = Path.GetFileName(items[i].FullName),
                        FullName = items[i].FullName
                    });
                }
                else
                {
                    // Only directories are descended; other non-Office files are ignored.
                    if (items[i].FullName.IsDir() == true)
                    {
                        GetOfficeFile(items[i].FullName);
                    }
                }
            }
        }


        #region 初始化数据
        /// <summary>
        /// 初始化时加载的数据：桌面、计算机以及桌面下的文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadInitItemsBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread only queues this job; at Background priority it runs on the UI
            // thread after input and rendering work, so the Desktop listing below also runs on the
            // UI thread. Application.Current must exist at that point.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
            {
                //桌面
                BrowserModel desktopItem = new BrowserModel
                {
                    FileName = LanguageManager.Lang.StringCode_DeskTop,
                    FullName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    Type = FolderBrowserModelType.Desktop
                };
                FolderBrowserModels.InvokeAdd(desktopItem);
                // Desktop is marked selected after it has been added to the collection.
                desktopItem.IsSelected = true;
                //计算机计算机目录
                BrowserModel pcItem = new BrowserModel
                {
                    FileName = LanguageManager.Lang.StringCode_Computer,
                    FullName = null,
                    Type = FolderBrowserModelType.Computer,
                };
                FolderBrowserModels.InvokeAdd(pcItem);
                // Each Desktop child returned with arguments (true, false, true) becomes a
                // Directory node.
                var zc = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory).GetDirectoryChildrenItems(true, false, true);
                foreach (var item in zc)
                {
                    BrowserModel model = new BrowserModel
                    {
                        FileName = item.Name,
                        FullName = item.FullName,
                        Type = FolderBrowserModelType.Directory,
                    };
                    FolderBrowserModels.InvokeAdd(model);
                }

            }));
        }


        #endregion
    }
}
