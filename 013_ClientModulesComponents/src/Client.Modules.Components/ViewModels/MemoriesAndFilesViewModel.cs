/*
 * Drives a screen with a left menu of memory libraries and file libraries and a detail area that
 * shows the selected entry's sentence pairs. LoadedAction prepares paging, menu layouts, the
 * language, file type and domain lists, then fills both menus from ClientManager.Proxy. Handlers
 * registered in InitAggs reload parts of this state when other parts of the client send messages.
 * A memory entry is queried by MemoryCommonAction, which pages and filters on the server. A file
 * is loaded whole by FileCommonAction and searched locally over MainListsFileClone. Opened entries
 * are shared through CacheService.Current.MemoryLib and FileLib, which later queries, imports,
 * saves and exports read back.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.Base;
using Client.Controls.Controls;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Modules.Components.DataProvider;
using Client.Modules.Components.IDataProvider;
using Client.Modules.Components.ItemsProvider;
using Client.Service.LocalService;
using Client.Service.WcfService;
using Client.Service.StaticService;
using Core.ClientService.Client;
using Core.ClientService.DataContract;
using Core.ClientService.Model;
using Core.Model;
using Lib.Base;
using Lib.Log;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Client.Common.Extessions;

namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// Implements Prism's IInteractionRequestAware through the Notification and FinishInteraction
    /// members and overrides ViewModelBase's InitAggs, LoadedAction and UnLoadedAction. The
    /// constructor only prepares the title, commands and interaction requests. All server data is
    /// fetched later, in LoadedAction.
    /// </summary>
    public class MemoriesAndFilesViewModel : ViewModelBase, IInteractionRequestAware
    {
        #region 变量

        /// <summary>
        /// Backing field for Notification. The setter casts any incoming INotification to
        /// ICallBackNotification, so assigning a notification of another type throws
        /// InvalidCastException.
        /// </summary>
        private ICallBackNotification _notification;

        private string _CountryRegion = "China";

        private string _dueDate;

        private string _memoryTitle;

        private string _fileTitle;
        private ObservableCollection<MFModel> _MainListsFile;
        private AsyncVirtualizingCollection<MFModel> _fileItems;
        public LocalClientService LocalClientService = new LocalClientService();

        private string _memorySearchDateStr;
        /// <summary>
        /// Paging state for memory items. LoadedAction replaces it with a page of size 10 at index
        /// 1, and MemoryCommonAction rewrites TotalCount, TotalPages and Index after each query.
        /// </summary>
        private PageInfoVModel _memoryItemsPage = new PageInfoVModel();

        /// <summary>
        /// Default range for the All date type runs from now until one day ahead.
        /// MemoryCommonAction sends no dates while the type is All, so these values only matter
        /// once another type is chosen.
        /// </summary>
        private DateTime? _MemoryItemDateTo = DateTime.Now.AddDays(1);

        private DateTime? _MemoryItemDateFrom = DateTime.Now;

        private ObservableCollection<FlagInfoVModel> _LangSourceLists;

        private MenuInfoVModel _SourceLangCBModel;

        /// <summary>
        /// Starts as All so the first memory query carries no date filter; AllDateChecked defaults
        /// to true to match this.
        /// </summary>
        private MemoryDateType? _MemoryDateType = Modules.Components.ViewModels.MemoryDateType.All;
        private bool _CheckAllFileItems;
        private bool _ShowErrorDate;
        private string _DoubleLangToolTip;
        private bool _isdoubleLang;

        private bool _IsDateOpen;

        private string _AddedMemoryName;

        private MenuInfoVModel _memoryCBModel;

        private bool _HideCustom;

        private bool _AllDateChecked = true;

        private bool _Rencent7Checked;

        private bool _CustomDateChecked;

        private CBViewModel _SourceLangCBModels;

        private MenuInfoVModel _TargetLangCBModel;

        private CBViewModel _TargetLangCBModels;

        private string _MemoryItemsSearchText;

        private ObservableCollection<MFModel> _MainLists;

        /// <summary>
        /// Tri-state sort flags passed to GetFileLibsAsync: null means no ordering on that column,
        /// true means ascending and false means descending. HandleBoolValue cycles them when a
        /// column is clicked.
        /// </summary>
        private bool? isFileNameAsc = null;

        private bool? isSrcLanguageAsc = null;

        /// <summary>
        /// Shared backing field. It stores IsMemoryItemCreateTimeAsc for memory-item queries and is
        /// also sent as the create-time flag to GetFileLibsAsync, so changing either sort changes
        /// both requests.
        /// </summary>
        private bool? isCreateTimeAsc = null;

        /// <summary>
        /// Both flags start true. The import command sets CanImportToMemory false for the duration
        /// of an import and back to true afterwards.
        /// </summary>
        private bool canExportFileItmes = true;

        private bool canImportToMemory = true;

        private double _ExportFileItmesPercent = 0;

        private double _ImportFilePercent = 0;

        private bool? isMemoryCountAsc;

        private double _MenuWidth = 260;

        private bool _IsSplit;

        private bool _CheckAllMemoryItems;

        private bool _isMenuDetail;

        private bool _isFileMenuDetail;

        private bool _IsExpandLeft = true;

        private string _mfTitle;

        private bool _isExpand1;

        private bool _isExpand2;

        private bool _CheckAllFileLibs;

        private UIModel _DetailUIModel;

        private UIModel _MemoryMenuHeadModel;

        private string _remainWordsCount;

        private UIModel _MemoryMenuModel;

        private UIModel _FileMenuHeadModel;

        private UIModel _FileMenuModel;

        private CBViewModel _DomainCBModels;

        private ObservableCollection<ExtendMenuInfoVModel> _MemoryMenuLits;

        private ObservableCollection<FileInfoVModel> _FileMenuLits;

        /// <summary>
        /// File library paging. GetFileMenus turns its 1-based Index into a 0-based request index
        /// and writes TotalCount, TotalPages and Index back after each reply.
        /// </summary>
        private PageInfoVModel _fileLibPage = new PageInfoVModel();
        private ObservableCollection<FileTypeVModel> _FileTypeModels;

        private string _fileLibSearchText;
        private string _FileItemsSearchText;

        private FileType? _fileLibFileType;

        private string _FileItemSourceName;
        private string _FileItemTargetName;

        private MenuInfoVModel _domainCBModel;

        private string LogSpace = "                                ";

        private int _AddedFileCount = 0;

        private int _fileItemIndex;

        #endregion 变量

        #region 属性

        /// <summary>
        /// 帮助
        /// </summary>
        public RelayCommand HelpCommand
        {
            // Each read builds a new RelayCommand that only shows the please-wait message. The
            // empty setter discards any assignment, so a binding cannot replace this command.
            get
            {
                return new RelayCommand(() =>
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_PleaseWait);
                });
            }
            set { }
        }

        /// <summary>
        /// 删除文件库
        /// </summary>
        public RelayCommand DeleteFileLibsCommand { get; set; }

        /// <summary>
        /// 查询文件句对
        /// </summary>
        public RelayCommand SearchLocalFileItemsCommand { get; set; }

        /// <summary>
        /// 导出文件
        /// </summary>
        public RelayCommand ExportFileItemsCommand { get; set; }

        /// <summary>
        /// 保存文件句对
        /// </summary>
        public RelayCommand SaveFileItemCommand { get; set; }

        /// <summary>
        /// 单击辅助模块，切换到辅助模块
        /// </summary>
        public RelayCommand HandleChatAddressCommand { get; set; }

        /// <summary>
        /// 刷新记忆库列表
        /// </summary>
        public RelayCommand RefrenshMemoryLibCommand { get; set; }

        /// <summary>
        /// 刷新文件库列表
        /// </summary>
        public RelayCommand RefrenshFileLibCommand { get; set; }

        /// <summary>
        /// 转到行
        /// </summary>
        public RelayCommand ToLineCommand { get; set; }

        /// <summary>
        /// 保存到记忆库
        /// </summary>
        public RelayCommand SaveToMemoryCommand { get; set; }

        /// <summary>
        /// 记忆库选中变化
        /// </summary>
        public RelayCommand SelectedValueChangedCommand { get; set; }

        /// <summary>
        /// 切换记忆库目录
        /// </summary>
        public RelayCommand ChangeMemoryMenuCommand { get; set; }

        /// <summary>
        /// 切换文件库目录
        /// </summary>
        public RelayCommand ChangeFileMenuCommand { get; set; }

        /// <summary>
        /// 文件库文件类型切换
        /// </summary>
        public RelayCommand FileLibCheckedCommand { get; set; }

        /// <summary>
        /// 保存记忆库数据
        /// </summary>
        public RelayCommand SaveMemoryItemCommand { get; set; }

        public RelayCommand SaveLeftMemoryItemCommand { get; set; }

        public RelayCommand SaveRightMemoryItemCommand { get; set; }

        public RelayCommand LostLeftMemoryItemCommand { get; set; }

        public RelayCommand LostRightMemoryItemCommand { get; set; }

        /// <summary>
        /// 显示新建记忆库
        /// </summary>
        public RelayCommand ShowNewMemoryCommand { get; set; }

        /// <summary>
        /// 显示样本文件
        /// </summary>
        public RelayCommand ShowSampleFileCommand { get; set; }

        /// <summary>
        /// 导入单个文件
        /// </summary>
        public RelayCommand ImportSigleFileToMemoryCommand { get; set; }

        /// <summary>
        /// 记忆库句对查询
        /// </summary>
        public RelayCommand QueryMemoryItemsCommand { get; set; }

        public RelayCommand QueryFileItemsCommand { get; set; }

        /// <summary>
        /// 文件库记忆库分页查询
        /// </summary>
        public RelayCommand QueryFileLibsCommand { get; set; }

        public RelayCommand HandleMemoryToDisplayCommand { get; set; }

        public RelayCommand HandleFileToDisplayCommand { get; set; }

        /// <summary>
        /// 近7日
        /// </summary>
        public RelayCommand Rencent7DateCommand { get; set; }

        public RelayCommand AllDateCommand { get; set; }

        public RelayCommand CustomDateCommand { get; set; }

        public RelayCommand EnsureCustomDateCommand { get; set; }

        /// <summary>
        /// 显示添加句对
        /// </summary>
        public RelayCommand ShowNewSentencePairCommand { get; set; }

        /// <summary>
        /// 在文件中查找并替换
        /// </summary>
        public RelayCommand ShowFindAndReplaceCommand { get; set; }

        /// <summary>
        /// 记忆库双语切换
        /// </summary>
        public RelayCommand UpdateDoubleLangCommand { get; set; }

        public RelayCommand UpdateCheckedAllMemoryItemsCommand { get; set; }

        public RelayCommand UpdateCheckedAllFileItemsCommand { get; set; }

        public RelayCommand UpdateCheckedAllFileLibsCommand { get; set; }

        /// <summary>
        /// 批量删除记忆库句对
        /// </summary>
        public RelayCommand DeleteMemoryItemsCommand { get; set; }

        public RelayCommand ResetSearchMemoryItemsConditionCommand { get; set; }

        public RelayCommand ResetSearchFileItemsConditionCommand { get; set; }

        public INotification Notification
        {
            get { return _notification; }
            set
            {
                SetProperty(ref _notification, (ICallBackNotification)value);
            }
        }

        public InteractionRequest<ICallBackNotification> CallNewSentencePairRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallFindReplaceRequest { get; set; }

        public RelayCommand OKCommand { get; private set; }

        /// <summary>
        /// 用于关闭此窗口
        /// </summary>
        public RelayCommand CancelCommand { get; private set; }

        /// <summary>
        /// 用于View赋值的代理
        /// </summary>
        public Action FinishInteraction { get; set; }

        public string CountryRegion
        {
            get { return _CountryRegion; }
            set
            {
                _CountryRegion = value;
                RaisePropertyChanged("CountryRegion");
            }
        }

        public string DueDate
        {
            get { return _dueDate; }
            set
            {
                _dueDate = value;
                RaisePropertyChanged("DueDate");
            }
        }

        public string MemoryTitle
        {
            get { return _memoryTitle; }
            set
            {
                _memoryTitle = value;
                RaisePropertyChanged("MemoryTitle");
            }
        }

        public string FileTitle
        {
            get { return _fileTitle; }
            set
            {
                _fileTitle = value;
                RaisePropertyChanged("FileTitle");
            }
        }

        /// <summary>
        ///记忆库匹配条目分页信息
        /// </summary>
        public PageInfoVModel MemoryItemsPage
        {
            get { return _memoryItemsPage; }
            set
            {
                _memoryItemsPage = value;
                RaisePropertyChanged("MemoryItemsPage");
            }
        }

        /// <summary>
        /// 查询记忆库条目结束日期
        /// </summary>
        public DateTime? MemoryItemDateTo
        {
            get { return _MemoryItemDateTo; }
            set
            {
                _MemoryItemDateTo = value;
                RaisePropertyChanged("MemoryItemDateTo");
            }
        }

        /// <summary>
        /// Replacing the visible file items also raises FileItemSourceName and FileItemTargetName,
        /// whose getters reread the current file library from CacheService.
        /// </summary>
        public ObservableCollection<MFModel> MainListsFile
        {
            get { return _MainListsFile; }
            set
            {
                _MainListsFile = value;
                RaisePropertyChanged("MainListsFile");
                RaisePropertyChanged("FileItemSourceName");
                RaisePropertyChanged("FileItemTargetName");
            }
        }

        /// <summary>
        /// Full item list of the current file as last loaded by FileCommonAction.
        /// HandleSearchFileItems always filters from this list, so MainListsFile is derived from it
        /// and edits must be written into both.
        /// </summary>
        public List<MFModel> MainListsFileClone { get; set; }
        /// <summary>
        /// Wrapper handed to the view. Every rebuild of the file items is followed by a new
        /// AsyncVirtualizingCollection over a FileItemsProvider built on the same items, with 200
        /// as the second constructor argument.
        /// </summary>
        public AsyncVirtualizingCollection<MFModel> FileItems
        {
            get { return _fileItems; }
            set
            {
                _fileItems = value;
                RaisePropertyChanged("FileItems");
            }
        }

        /// <summary>
        /// 查询记忆库条目开始日期
        /// </summary>
        public DateTime? MemoryItemDateFrom
        {
            get { return _MemoryItemDateFrom; }
            set
            {
                _MemoryItemDateFrom = value;
                RaisePropertyChanged("MemoryItemDateFrom");
            }
        }

        /// <summary>
        /// 搜索的时间范围
        /// </summary>
        public string MemorySearchDateStr
        {
            // Reading this property recomputes the range and writes MemoryItemDateFrom and
            // MemoryItemDateTo as a side effect. When the type is Rencent7 and the value is read
            // at 15:30, From becomes midnight seven days earlier and To becomes 15:30 today. When
            // the type is Custom, From moves to 00:00:00 and To to 23:59:59 of their chosen days.
            // A null MemoryDateType matches no branch and returns the last stored string.
            get
            {
                if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.All)
                {
                    _memorySearchDateStr = LanguageManager.Lang.StringCode_All;
                    MemoryItemDateFrom = DateTime.Now;
                    MemoryItemDateTo = DateTime.Now.AddDays(1);
                }
                else if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.Rencent7)
                {
                    _memorySearchDateStr = LanguageManager.Lang.StringCode_Recent7;
                    // Formatting with a fixed 00:00:00 time and parsing the text back drops the
                    // time of day, so the range begins at the start of the seventh day back.
                    MemoryItemDateFrom = System.DateTime.Parse(DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                    MemoryItemDateTo = DateTime.Now;
                }
                else if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.Custom)
                {
                    // The Custom case assumes both dates have values; .Value throws
                    // InvalidOperationException if either one is null.
                    MemoryItemDateFrom = System.DateTime.Parse(MemoryItemDateFrom.Value.ToString("yyyy-MM-dd 00:00:00"));
                    MemoryItemDateTo = System.DateTime.Parse(MemoryItemDateTo.Value.ToString("yyyy-MM-dd 23:59:59"));
                    _memorySearchDateStr = MemoryItemDateFrom.Value.ToString("yyyy-MM-dd") + " " + LanguageManager.Lang.StringCode_DateTo + " " + MemoryItemDateTo.Value.ToString("yyyy-MM-dd");
                }
                return _memorySearchDateStr;
            }
            set
            {
                _memorySearchDateStr = value;
                RaisePropertyChanged("MemorySearchDateStr");
            }
        }

        /// <summary>
        /// 更新搜索时间范围显示
        /// </summary>
        private void UpdateMemorySearchDateStr()
        {
            // Uses the same three cases as the MemorySearchDateStr getter, but assigns through the
            // setters, so PropertyChanged fires for the text and for both dates. The
            // UpdateLangMenus handler calls this after a UI language change so the localized All,
            // recent and "to" texts are refreshed.
            if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.All)
            {
                MemorySearchDateStr = LanguageManager.Lang.StringCode_All;
                MemoryItemDateFrom = DateTime.Now;
                MemoryItemDateTo = DateTime.Now.AddDays(1);
            }
            else if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.Rencent7)
            {
                MemorySearchDateStr = LanguageManager.Lang.StringCode_Recent7;//近7日
                MemoryItemDateFrom = System.DateTime.Parse(DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00"));
                MemoryItemDateTo = DateTime.Now;
            }
            else if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.Custom)
            {
                MemoryItemDateFrom = System.DateTime.Parse(MemoryItemDateFrom.Value.ToString("yyyy-MM-dd 00:00:00"));
                MemoryItemDateTo = System.DateTime.Parse(MemoryItemDateTo.Value.ToString("yyyy-MM-dd 23:59:59"));
                MemorySearchDateStr = MemoryItemDateFrom.Value.ToString("yyyy-MM-dd") + " " + LanguageManager.Lang.StringCode_DateTo + " " + MemoryItemDateTo.Value.ToString("yyyy-MM-dd");//yyy-MM-dd至yyy-MM-dd
            }
        }

        /// <summary>
        /// 选择的时间范围类型
        /// </summary>
        public MemoryDateType? MemoryDateType
        {
            get { return _MemoryDateType; }
            set
            {
                // Raising MemorySearchDateStr makes bindings reread that getter. The getter is
                // what recalculates MemoryItemDateFrom and MemoryItemDateTo for the new type.
                _MemoryDateType = value;
                RaisePropertyChanged("MemoryDateType");
                RaisePropertyChanged("MemorySearchDateStr");
            }
        }

        /// <summary>
        /// 语言来源码表
        /// </summary>
        public ObservableCollection<FlagInfoVModel> LangSourceLists
        {
            get { return _LangSourceLists; }
            set
            {
                _LangSourceLists = value;
                RaisePropertyChanged("LangSourceLists");
            }
        }

        /// <summary>
        /// 来源语言
        /// </summary>
        public MenuInfoVModel SourceLangCBModel
        {
            get { return _SourceLangCBModel; }
            set
            {
                _SourceLangCBModel = value;
                RaisePropertyChanged("SourceLangCBModel");
            }
        }

        public bool CheckAllFileItems
        {
            get { return _CheckAllFileItems; }
            set { _CheckAllFileItems = value; RaisePropertyChanged("CheckAllFileItems"); }
        }

        /// <summary>
        ///显示日期错误
        /// </summary>
        public bool ShowErrorDate
        {
            get { return _ShowErrorDate; }
            set
            {
                _ShowErrorDate = value;
                RaisePropertyChanged("ShowErrorDate");
            }
        }

        public string DoubleLangToolTip
        {
            get { return _DoubleLangToolTip; }
            set
            {
                _DoubleLangToolTip = value;
                RaisePropertyChanged("DoubleLangToolTip");
            }
        }

        public bool IsDoubleLang
        {
            get { return _isdoubleLang; }
            set
            {
                _isdoubleLang = value;
                RaisePropertyChanged("IsDoubleLang");
            }
        }

        /// <summary>
        /// 时间选择面板
        /// </summary>
        public bool IsDateOpen
        {
            get { return _IsDateOpen; }
            set
            {
                // Only a real change of the open state runs the reconciliation below. Assigning
                // the same value again does nothing, not even a change notification.
                if (_IsDateOpen != value)
                {
                    _IsDateOpen = value;
                    // The Custom radio can be checked in the panel without EnsureCustomDateCommand
                    // having run. In that case MemoryDateType is still Rencent7 or All, so the
                    // radio matching the applied type is checked again.
                    if (MemoryDateType != Modules.Components.ViewModels.MemoryDateType.Custom && CustomDateChecked)
                    {
                        if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.Rencent7)
                        {
                            // Pulsing HideCustom to true and then false raises two change
                            // notifications and leaves the flag false, so anything bound to it
                            // sees both transitions.
                            HideCustom = true;
                            HideCustom = false;
                            Rencent7Checked = true;
                        }
                        else if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.All)
                        {
                            HideCustom = true;
                            HideCustom = false;
                            AllDateChecked = true;
                        }
                    }
                    // When the panel closes with a non-Custom type, the dates, the error flag and
                    // the Custom radio are reset; for Rencent7, From becomes exactly seven days
                    // before now. With Custom as the type, the picked dates are kept for the next
                    // query.
                    if (!value)
                    {
                        if (MemoryDateType != Modules.Components.ViewModels.MemoryDateType.Custom)
                        {
                            if (MemoryDateType == Modules.Components.ViewModels.MemoryDateType.Rencent7)
                            {
                                MemoryItemDateFrom = DateTime.Now.AddDays(-7);
                                MemoryItemDateTo = DateTime.Now;
                            }
                            else
                            {
                                // For All, the range becomes the last day up to now.
                                // MemoryCommonAction sends no dates for All, so this range does
                                // not filter the query.
                                MemoryItemDateFrom = DateTime.Now.AddDays(-1);
                                MemoryItemDateTo = DateTime.Now;
                            }
                            ShowErrorDate = false;

                            CustomDateChecked = false;

                            HideCustom = true;
                            HideCustom = false;
                        }
                    }
                    RaisePropertyChanged("IsDateOpen");
                }
            }
        }

        /// <summary>
        /// 添加记忆库的名字
        /// </summary>
        public string AddedMemoryName
        {
            get { return _AddedMemoryName; }
            set
            {
                _AddedMemoryName = value;
                RaisePropertyChanged("AddedMemoryName");
            }
        }

        /// <summary>
        /// 记忆库
        /// </summary>
        public MenuInfoVModel MemoryCBModel
        {
            get { return _memoryCBModel; }
            set
            {
                // Only a new selection refreshes the remaining word count and the due date. The
                // call blocks on .Result of GetRemainWordsAsync, so the setter waits for the
                // server reply on the calling thread. The due label is empty when DateDue has no
                // value.
                if (_memoryCBModel != value)
                {
                    _memoryCBModel = value;
                    var words = ClientManager.Proxy.GetRemainWordsAsync().Result;
                    var wordsCount = words.RemainWords;
                    DueDate = !words.DateDue.HasValue ? "" : (words.DateDue.Value.ToString("yyyy-MM-dd") + LanguageManager.Lang.StringLabel_Due);
                    RemainWordsCount = wordsCount.ToString();
                }
                RaisePropertyChanged("MemoryCBModel");
            }
        }

        /// <summary>
        /// 隐藏时间
        /// </summary>
        public bool HideCustom
        {
            get { return _HideCustom; }
            set
            {
                _HideCustom = value;
                RaisePropertyChanged("HideCustom");
            }
        }

        /// <summary>
        /// 全部时间选项
        /// </summary>
        public bool AllDateChecked
        {
            get { return _AllDateChecked; }
            set
            {
                _AllDateChecked = value;
                RaisePropertyChanged("AllDateChecked");
            }
        }

        public bool Rencent7Checked
        {
            get { return _Rencent7Checked; }
            set
            {
                _Rencent7Checked = value;
                RaisePropertyChanged("Rencent7Checked");
            }
        }

        public bool CustomDateChecked
        {
            get { return _CustomDateChecked; }
            set
            {
                _CustomDateChecked = value;
                RaisePropertyChanged("CustomDateChecked");
            }
        }

        public CBViewModel SourceLangCBModels
        {
            get { return _SourceLangCBModels; }
            set
            {
                _SourceLangCBModels = value;
                RaisePropertyChanged("SourceLangCBModels");
            }
        }

        /// <summary>
        /// 目标语言
        /// </summary>
        public MenuInfoVModel TargetLangCBModel
        {
            get { return _TargetLangCBModel; }
            set
            {
                _TargetLangCBModel = value;
                RaisePropertyChanged("TargetLangCBModel");
            }
        }

        public CBViewModel TargetLangCBModels
        {
            get { return _TargetLangCBModels; }
            set
            {
                _TargetLangCBModels = value;
                RaisePropertyChanged("TargetLangCBModels");
            }
        }

        public string MemoryItemsSearchText
        {
            get { return _MemoryItemsSearchText; }
            set
            {
                _MemoryItemsSearchText = value;
                RaisePropertyChanged("MemoryItemsSearchText");
            }
        }

        public ObservableCollection<MFModel> MainListsMemory
        {
            get { return _MainLists; }
            set
            {
                _MainLists = value;
                RaisePropertyChanged("MainListsMemory");
            }
        }

        public bool? IsFileNameAsc
        {
            get { return isFileNameAsc; }
            set
            {
                isFileNameAsc = value;
                RaisePropertyChanged("IsFileNameAsc");
            }
        }

        public bool? IsSrcLanguageAsc
        {
            get { return isSrcLanguageAsc; }
            set
            {
                isSrcLanguageAsc = value;
                RaisePropertyChanged("IsSrcLanguageAsc");
            }
        }

        public bool? IsMemoryItemCreateTimeAsc
        {
            get { return isCreateTimeAsc; }
            set
            {
                isCreateTimeAsc = value;
                RaisePropertyChanged("IsMemoryItemCreateTimeAsc");
            }
        }

        public double ExportFileItmesPercent
        {
            get { return _ExportFileItmesPercent; }
            set
            {
                _ExportFileItmesPercent = value;
                RaisePropertyChanged("ExportFileItmesPercent");
            }
        }

        public double ImportFilePercent
        {
            get { return _ImportFilePercent; }
            set
            {
                _ImportFilePercent = value;
                RaisePropertyChanged("ImportFilePercent");
            }
        }

        public bool CanExportFileItmes
        {
            get { return canExportFileItmes; }
            set
            {
                canExportFileItmes = value;
                RaisePropertyChanged("CanExportFileItmes");
            }
        }

        public bool CanImportToMemory
        {
            get { return canImportToMemory; }
            set
            {
                canImportToMemory = value;
                RaisePropertyChanged("CanImportToMemory");
            }
        }

        public bool? IsMemoryCountAsc
        {
            get { return isMemoryCountAsc; }
            set
            {
                isMemoryCountAsc = value;
                RaisePropertyChanged("IsMemoryCountAsc");
            }
        }

        public double MenuWidth
        {
            get { return _MenuWidth; }
            set
            {
                _MenuWidth = value;
                RaisePropertyChanged("MenuWidth");
            }
        }

        public bool IsSplit
        {
            get { return _IsSplit; }
            set
            {
                _IsSplit = value;
                RaisePropertyChanged("IsSplit");
            }
        }

        public bool CheckAllMemoryItems
        {
            get { return _CheckAllMemoryItems; }
            set
            {
                _CheckAllMemoryItems = value;
                RaisePropertyChanged("CheckAllMemoryItems");
            }
        }

        public bool IsExpandLeft
        {
            get { return _IsExpandLeft; }
            set
            {
                _IsExpandLeft = value;
                RaisePropertyChanged("IsExpandLeft");
            }
        }

        public bool IsMenuDetail
        {
            get { return _isMenuDetail; }
            set
            {
                _isMenuDetail = value;
                RaisePropertyChanged("IsMenuDetail");
            }
        }

        public bool IsFileMenuDetail
        {
            get { return _isFileMenuDetail; }
            set
            {
                _isFileMenuDetail = value;
                RaisePropertyChanged("IsFileMenuDetail");
            }
        }

        public string MFTitle
        {
            get { return _mfTitle; }
            set
            {
                _mfTitle = value;
                RaisePropertyChanged("MFTitle");
            }
        }

        public bool IsExpand1
        {
            get { return _isExpand1; }
            set
            {
                _isExpand1 = value;
                RaisePropertyChanged("IsExpand1");
            }
        }

        public bool IsExpand2
        {
            get { return _isExpand2; }
            set
            {
                _isExpand2 = value;
                RaisePropertyChanged("IsExpand2");
            }
        }

        public bool CheckAllFileLibs
        {
            get { return _CheckAllFileLibs; }
            set
            {
                _CheckAllFileLibs = value;
                RaisePropertyChanged("CheckAllFileLibs");
            }
        }

        public UIModel DetailUIModel
        {
            get { return _DetailUIModel; }
            set
            {
                _DetailUIModel = value;
                RaisePropertyChanged("DetailUIModel");
            }
        }

        public UIModel MemoryMenuHeadModel
        {
            get { return _MemoryMenuHeadModel; }
            set
            {
                _MemoryMenuHeadModel = value;
                RaisePropertyChanged("MemoryMenuHeadModel");
            }
        }

        public string RemainWordsCount
        {
            get { return _remainWordsCount; }
            set { _remainWordsCount = value; RaisePropertyChanged("RemainWordsCount"); }
        }

        public UIModel MemoryMenuModel
        {
            get { return _MemoryMenuModel; }
            set
            {
                _MemoryMenuModel = value;
                RaisePropertyChanged("MemoryMenuModel");
            }
        }

        public UIModel FileMenuHeadModel
        {
            get { return _FileMenuHeadModel; }
            set
            {
                _FileMenuHeadModel = value;
                RaisePropertyChanged("FileMenuHeadModel");
            }
        }

        public UIModel FileMenuModel
        {
            get { return _FileMenuModel; }
            set
            {
                _FileMenuModel = value;
                RaisePropertyChanged("FileMenuModel");
            }
        }

        public CBViewModel DomainCBModels
        {
            get { return _DomainCBModels; }
            set
            {
                _DomainCBModels = value;
                RaisePropertyChanged("DomainCBModels");
            }
        }

        public ObservableCollection<ExtendMenuInfoVModel> MemoryMenuLists
        {
            get { return _MemoryMenuLits; }
            set
            {
                _MemoryMenuLits = value;
                RaisePropertyChanged("MemoryMenuLists");
            }
        }

        public ObservableCollection<FileInfoVModel> FileMenuLists
        {
            get { return _FileMenuLits; }
            set
            {
                _FileMenuLits = value;
                RaisePropertyChanged("FileMenuLists");
            }
        }

        public ObservableCollection<FileTypeVModel> FileTypeModels
        {
            get { return _FileTypeModels; }
            set
            {
                _FileTypeModels = value;
                RaisePropertyChanged("FileTypeModels");
            }
        }

        public string FileLibSearchText
        {
            get { return _fileLibSearchText; }
            set
            {
                _fileLibSearchText = value;
                RaisePropertyChanged("FileLibSearchText");
            }
        }

        public string FileItemsSearchText
        {
            get { return _FileItemsSearchText; }
            set
            {
                _FileItemsSearchText = value;
                RaisePropertyChanged("FileItemsSearchText");
            }
        }

        public FileType? FileLibFileType
        {
            get { return _fileLibFileType; }
            set
            {
                _fileLibFileType = value;
                RaisePropertyChanged("FileLibFileType");
            }
        }

        public PageInfoVModel FileLibsPage
        {
            get { return _fileLibPage; }
            set
            {
                _fileLibPage = value;
                RaisePropertyChanged("FileLibsPage");
            }
        }

        public string FileItemSourceName
        {
            // The getter ignores the stored field and rereads CacheService.Current.FileLib on
            // every read, returning an empty string when no file library is cached. A value
            // assigned through the setter is overwritten on the next read.
            get { return _FileItemSourceName = CacheService.Current.FileLib == null ? "" : CacheService.Current.FileLib.ItemSource; }
            set
            {
                _FileItemSourceName = value;
                RaisePropertyChanged("FileItemSourceName");
            }
        }

        public string FileItemTargetName
        {
            get { return _FileItemTargetName = CacheService.Current.FileLib == null ? "" : CacheService.Current.FileLib.ItemTarget; }
            set
            {
                _FileItemTargetName = value;
                RaisePropertyChanged("FileItemTargetName");
            }
        }

        public MenuInfoVModel DomainCBModel
        {
            get { return _domainCBModel; }
            set
            {
                _domainCBModel = value;
                RaisePropertyChanged("DomainCBModel");
            }
        }

        public int AddedFileCount
        {
            get { return _AddedFileCount; }
            set
            {
                _AddedFileCount = value;
                RaisePropertyChanged("AddedFileCount");
            }
        }

        public int FileItemIndex
        {
            get { return _fileItemIndex; }
            set { _fileItemIndex = value; RaisePropertyChanged("FileItemIndex"); }
        }

        #endregion 属性

        #region 构造函数

        public MemoriesAndFilesViewModel()
        {
            // InitVars reads CacheService.Current.User, so a user must already be cached before
            // this view model is created. Commands and interaction requests are created next,
            // while all data loading waits for LoadedAction.
            InitVars();
            InitCommand();
            InitRequest();
        }

        #endregion 构造函数

        #region 方法

        private void InitVars()
        {
            // The UpdateLangMenus handler rebuilds the same title so that it follows a UI language
            // change.
            MFTitle = CacheService.Current.User.UserName + ":" + LanguageManager.Lang.StringLabel_CloudAndHistoryFile;
        }

        private void InitRequest()
        {
            // Both requests must exist before ShowNewSentencePairCommand or
            // ShowFindAndReplaceCommand runs, because those commands call Raise on them.
            CallNewSentencePairRequest = new InteractionRequest<ICallBackNotification>();

            CallFindReplaceRequest = new InteractionRequest<ICallBackNotification>();
        }

        public override void InitAggs()
        {
            #region 处理切换左右面板事件
            // HideLeftMenus and ShowLeftMenus set IsSplit and IsExpandLeft to opposite values, so
            // these handlers always move the two flags together.
            MessageReceiver.MessageReceive(this, "HideLeftMenus", (Arg) =>
            {
                IsSplit = true;
                IsExpandLeft = false;
            });
            #endregion
            #region 处理切换左右面板事件
            MessageReceiver.MessageReceive(this, "ShowLeftMenus", (Arg) =>
            {
                IsSplit = false;
                IsExpandLeft = true;
            });
            #endregion

            #region 处理更新记忆库目录(包含目录下的记忆库)
            // This class itself sends UpdateMemoryLibs after saving, adding or deleting pairs;
            // this handler reloads the memory menus through GetMemoryMenus.
            MessageReceiver.MessageReceive(this, "UpdateMemoryLibs", async Arg =>
            {
                await GetMemoryMenus();
            });
            #endregion

            #region 处理更新文件目录
            MessageReceiver.MessageReceive(this, "UpdateFileLibs", async Arg =>
            {
                await GetFileMenus();
            });
            #endregion

            // Refreshes only the remaining word count and leaves the due date alone, unlike the
            // UpdateLangMenus handler and LoadedAction.
            MessageReceiver.MessageReceive(this, "UpdateLeftWordsCount", async (Arg) =>
            {
                var wordsCount = await GetLeftWordsCount();
                RemainWordsCount = wordsCount.RemainWords.ToString();
            });

            #region 切换语言,更新语言和记忆库
            MessageReceiver.MessageReceive(this, "UpdateLangMenus", async Arg =>
            {
                // The current selections are captured by their Tag, the language code, before
                // GetFlags rebuilds both lists with newly localized names. They are then matched
                // back by code; if a code no longer exists, FirstOrDefault leaves that selection
                // null. With no prior selection, the lists are not rebuilt here.
                if (SourceLangCBModel != null && TargetLangCBModel != null)
                {
                    var sourceCode = SourceLangCBModel.Tag.ToString();
                    var targetCode = TargetLangCBModel.Tag.ToString();
                    await GetFlags(null, null);//重新加载语言的时候要把已选择的记住
                    SourceLangCBModel = SourceLangCBModels.Lists.FirstOrDefault(mo => mo.Tag.ToString() == sourceCode);
                    TargetLangCBModel = TargetLangCBModels.Lists.FirstOrDefault(mo => mo.Tag.ToString() == targetCode);
                }

                // Everything that carries localized text is rebuilt after a language change:
                // memory menus, date range label, file type list, word count and due date, domain
                // list, and title.
                await GetMemoryMenus();
                UpdateMemorySearchDateStr();
                FileTypeModels = new ObservableCollection<FileTypeVModel>(GetFileTypeModels());
                var words = await GetLeftWordsCount();
                RemainWordsCount = words.RemainWords.ToString();
                DueDate = !words.DateDue.HasValue ? "" : (words.DateDue.Value.ToString("yyyy-MM-dd") + LanguageManager.Lang.StringLabel_Due);
                await InitDomainModel();
                MFTitle = CacheService.Current.User.UserName + ":" + LanguageManager.Lang.StringLabel_CloudAndHistoryFile;
            });
            #endregion

            MessageReceiver.MessageReceive(this, "UpdateIsDoubleLang", Arg =>
            {
                // The argument goes through ToString and bool.Parse, which accepts True or False
                // in any letter case and throws FormatException on any other text.
                IsDoubleLang = bool.Parse(((dynamic)Arg).ToString());
            });

            MessageReceiver.MessageReceive(this, "SetMemoriesAndFilesLoaded", Arg =>
            {
                // Runs the full LoadedAction sequence on request, which resets both pages and
                // reloads menus, flags and domains from scratch.
                LoadedAction();
            });
        }

        private void InitCommand()
        {
            #region 刷新文件和记忆目录
            RefrenshMemoryLibCommand = new RelayCommand((async () =>
            {
                await GetMemoryMenus();
            }));
            #endregion

            #region 刷新文件和记忆目录
            RefrenshFileLibCommand = new RelayCommand((async () =>
            {
                await GetFileMenus();
            }));
            #endregion

            #region 删除文件目录
            // A FileInfoVModel argument deletes that one library; any other argument deletes every
            // library selected in the menu. With nothing selected, the command returns without
            // calling the server.
            DeleteFileLibsCommand = new RelayCommand((async obj =>
            {
                List<long> ids = new List<long>();

                if (obj is FileInfoVModel)
                {
                    ids.Add((obj as FileInfoVModel).ID);
                }
                else
                {
                    ids = FileMenuLists.Where(t => t.IsSelected).Select(T => T.ID).ToList();
                }

                if (ids.Count == 0)
                {
                    return;
                }

                await DeleteFileLibsAction(ids);

                // After deletion, the list restarts at page 1 and the check-all box is pulsed true
                // then false so it ends cleared. When no libraries remain, the cached FileLib is
                // dropped, so the source and target name getters return empty strings.
                FileLibsPage.Index = 1;
                await GetFileMenus();
                CheckAllFileLibs = true;
                CheckAllFileLibs = false;

                if (FileLibsPage.TotalCount == 0)
                { CacheService.Current.FileLib = null; FileItemSourceName = FileItemTargetName = null; }
            }));
            #endregion

            #region 查询文件数据
            SearchLocalFileItemsCommand = new RelayCommand(( async obj =>
            {
                await HandleSearchFileItems();
            }));
            #endregion

            HandleChatAddressCommand = new RelayCommand((() =>
            {
                LocalClientService.HandleChatAddress();
            }));

            #region 保存文件句对的修改
            SaveFileItemCommand = new RelayCommand((async (obj) =>
             {
                 // The argument is a list: item 0 is the edited target text and item 1 is the
                 // MFModel row. Text made only of spaces is rejected, and so is text equal to the
                 // current target after trimming, so no request is sent for an unchanged row.
                 var values = obj as List<object>;
                 if (string.IsNullOrWhiteSpace(values[0].ToString().TrimEnd(' ').TrimStart(' ')))
                 {
                     MessageBase.Info(LanguageManager.Lang.StringMsg_EnterNullText);
                     return;
                 }
                 var m = values[1] as MFModel;
                 if (m.Target.Trim().Equals(values[0].ToString().Trim()))
                 {
                     MessageBase.Info(LanguageManager.Lang.StringMsg_EnterSameText);
                     return;
                 }
                 List<Core.ClientService.Model.UpdateFileItem> updateFileItems = new List<Core.ClientService.Model.UpdateFileItem>();
                 updateFileItems.Add(new Core.ClientService.Model.UpdateFileItem()
                 {
                     Id = (values[1] as MFModel).Id,
                     TgtContent = values[0].ToString()
                 });
                 await SaveFileItemAction(updateFileItems);

                 // After the server update, the row, its copy in MainListsFileClone and its Info
                 // are all updated, so later local searches, which rebuild from the clone, show
                 // the new text. First throws if the clone no longer holds this Id.
                 m.Target = values[0].ToString();
                 MainListsFileClone.First(T => T.Id == m.Id).Target = m.Target;
                 if (!m.Info.Equals("UserMemoryLib"))
                 {
                     m.Info = "UserMemoryLib";
                 }

                 MessageBase.NotifyObject("CommitSaveFileItem", m);

                 // The edited pair is also added to the memory library of the selected domain
                 // (DomainCBModel.ID) under the cached FileLib, and then the memory menus are
                 // asked to refresh.
                 await AddNewToMemoryLib(DomainCBModel.ID, m.Source, m.Target);

                 MessageBase.Notify("UpdateMemoryLibs","");
             }));
            #endregion 保存文件句对的修改

            #region 导出文件
            ExportFileItemsCommand = new RelayCommand((async (obj) =>
            {
                // A long argument exports that file library id and reports progress in
                // ExportFileItmesPercent. A FileInfoVModel argument reports progress on that menu
                // entry and marks it as exporting. Any other argument throws before the try block,
                // so no state is reset for it.
                long fileId = 0;
                if (obj is long) { fileId = (long)obj; ExportFileItmesPercent = 0; }
                else if (obj is FileInfoVModel)
                {
                    fileId = (obj as FileInfoVModel).ID;
                    (obj as FileInfoVModel).ExportPercent = 0;
                    (obj as FileInfoVModel).IsExporting = true;
                }
                else { throw new NullReferenceException(); }

                try
                {
                    //获取本地免登陆配置信息查找保存的输出的地址文件
                    var userConfiguration = UserConfigurationMapper.MapVmodelToEntity(LocalClientService.GetUserConfiguration((Y, K) => Y == CacheService.Current.User.UserName.ToLower()));
                    // Progress callback for TranslateFileByFileLibId. Percent is cast to double
                    // and rounded with the F0 format, so 42.6 is shown as 43. Which field is
                    // updated depends on the argument type that started the export.
                    Action<StepInfo<CS_TranslateStep>> updatePercent = (p) =>
                    {
                        Log.Info("导出文件 updatePercent:" + p + "->" + double.Parse(((double)p.Percent).ToString()));

                        if (obj is long) { ExportFileItmesPercent = double.Parse(((double)p.Percent).ToString("F0")); }
                        else if (obj is FileInfoVModel) { (obj as FileInfoVModel).ExportPercent = double.Parse(((double)p.Percent).ToString("F0")); }
                    };

                    // Output is bilingual unless the user configuration's DoubleLang is Off, and
                    // the source comes first only for Before. The normalmode translate mode maps
                    // to OptimizeSpeed and any other mode maps to OptimizeQuality. The anonymous
                    // object is logged through its generated ToString.
                    var parm = new
                    {
                        messageId = Guid.NewGuid(),
                        fileLibId = fileId,
                        tgtDir = userConfiguration.TranslateFilePath,
                        isBilingual = userConfiguration.DoubleLang != DoubleLangEnum.Off,
                        isSrcBefore = userConfiguration.DoubleLang == DoubleLangEnum.Before,
                        isSaveDebugXlsx = CacheService.Current.IsDebug,
                        isPreview = CacheService.Current.IsPreView,
                        translateMode = CacheService.Current.TranslateMode == Service.StaticService.TranslateMode.normalmode ? Core.Model.TranslateMode.OptimizeSpeed : Core.Model.TranslateMode.OptimizeQuality,
                    };

                    Log.Info("Start Export File ->" + fileId);
                    Log.Info("导出文件 TranslateFileByFileLibId -> 参数: " + parm);
                    // Awaits the whole export and then opens the returned path. A failure at any
                    // step is logged and shown together with the exception text, and execution
                    // continues to the reset below.
                    var path = await ClientManager.TranslateFileByFileLibId(parm.messageId, parm.fileLibId, parm.tgtDir, parm.isBilingual, parm.isSrcBefore, parm.isSaveDebugXlsx, parm.translateMode, updatePercent);
                    LocalClientService.OpenTransletedFile(path, false);
                    Log.Info("End Export File!");
                }
                catch (Exception ex)
                {
                    Log.Error(" 导出文件 ExportFileAsync 失败！", ex);
                    MessageBase.Info(LanguageManager.Lang.StringError_ExportFileFailed + "\r\n" + ex, null);
                }

                // Runs after success or failure alike: it clears the exporting state on the menu
                // entry, or re-enables the toolbar export and zeroes its percent.
                if (obj is FileInfoVModel)
                {
                    (obj as FileInfoVModel).IsExporting = false;
                    (obj as FileInfoVModel).ExportPercent = 0;
                }
                else
                {
                    CanExportFileItmes = true;
                    ExportFileItmesPercent = 0;
                }
            }));
            #endregion 导出文件

            #region 滚动定位文件内容行数
            ToLineCommand = new RelayCommand((obj =>
            {
                // The argument is a 1-based line number, and subtracting one gives the index sent
                // with ToFileLine, so input 5 sends 4. int.Parse throws on non-numeric text.
                var rowindex = int.Parse(obj.ToString()) - 1;
                MessageBase.Notify("ToFileLine", rowindex.ToString());
            }));
            #endregion 滚动定位文件内容行数

            #region 添加到记忆库
            SaveToMemoryCommand = new RelayCommand((async () =>
            {
                // AddNewToMemoryLib(id) returns false when no row is checked, having already shown
                // the message. Only a true result refreshes the memory menus, pulses the check-all
                // box to cleared and names the target library in the success message.
                var result = await AsyncExtessions.ExecuteRequestAsync(this, AddNewToMemoryLib(DomainCBModel.ID), () => { });
                if (result)
                {
                    MessageBase.Notify("UpdateMemoryLibs", "");
                    CheckAllFileItems = true;
                    CheckAllFileItems = false;
                    MessageBase.Info(LanguageManager.Lang.StringMsg_AddToMemoryLibSuccessed + " " + DomainCBModel.Name + " ！");
                }
            }));
            #endregion 添加到记忆库

            #region 记忆库选中改变
            SelectedValueChangedCommand = new RelayCommand((async obj =>
            {
                // Entries with ID 0 and the currently cached version are ignored. Any other choice
                // is stored for the user, keyed by the name of the current DomainType, and then
                // cached in DVersionID.
                var menu = obj as MenuInfoVModel;
                if (menu.ID == 0 || menu.ID == CacheService.Current.DVersionID)
                    return;//切换只针对非默认版本
                DomainCBModel = menu;
                var dict = await LocalClientService.GetAppointUserExtendInfos(CacheService.Current.User.UserName.ToLower());
                dict.DVersionToGuids[CacheService.Current.DomainType.ToString()] = menu.ID;
                await LocalClientService.UpdateAppointUserDomainVersions(CacheService.Current.User.UserName.ToLower(), dict);
                CacheService.Current.DVersionID = menu.ID;
            }));
            #endregion 记忆库选中改变

            #region 双语切换

            UpdateDoubleLangCommand = new RelayCommand((() =>
            {
                // Only Before or Off is written, so turning the option on always selects
                // source-first output; the export command reads this as bilingual with the source
                // first. The changed configuration is sent as a message rather than saved here.
                var userConfiguration = UserConfigurationMapper.MapVmodelToEntity(LocalClientService.GetUserConfiguration((Y, K) => Y == CacheService.Current.User.UserName.ToLower()));
                userConfiguration.DoubleLang = IsDoubleLang ? DoubleLangEnum.Before : DoubleLangEnum.Off;
                MessageBase.NotifyObject("UpdateUserConfigrations", userConfiguration);

                MessageBase.Notify("UpdateMenuDoubleLang", "");
            }));
            #endregion 双语切换

            #region 重新设置查询记忆库句对条件
            ResetSearchMemoryItemsConditionCommand = new RelayCommand((() =>
            {
                // Only the conditions and paging are reset; no query runs here, so the list keeps
                // its rows until the next query. Setting MemoryDateType raises
                // MemorySearchDateStr, whose getter resets the dates for All when it is read.
                MemoryItemsSearchText = null;

                SourceLangCBModel = SourceLangCBModels.DefaultModel;

                TargetLangCBModel = TargetLangCBModels.DefaultModel;

                MemoryItemsPage.Index = 1;

                IsMemoryItemCreateTimeAsc = null;

                MemoryDateType = Modules.Components.ViewModels.MemoryDateType.All;
            }));
            #endregion

            #region 重新设置查询历史文件条件
            ResetSearchFileItemsConditionCommand = new RelayCommand((() =>
            {
                FileItemsSearchText = null;
                // Clearing the text before searching makes HandleSearchFileItems take its
                // unfiltered branch and show every item of the loaded file again.
                SearchLocalFileItemsCommand.Execute("SearchFileItems");
            }));
            #endregion

            #region 删除记忆库句对
            DeleteMemoryItemsCommand = new RelayCommand((async obj =>
            {
                // A single MFModel argument deletes that row; otherwise every checked row of the
                // current page is deleted. An empty selection shows a message and sends nothing to
                // the server.
                List<long> ids = new List<long>();

                if (obj is MFModel)
                {
                    ids.Add((obj as MFModel).Id);
                }
                else
                {
                    ids = MainListsMemory.Where(t => t.IsChecked).Select(T => T.Id).ToList();
                }

                if (ids.Count == 0)
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_SelectNoItems);
                    return;
                }

                await DeleteMemoryItemsAction(ids);

                // The page index is reset to 1 and the check-all box is pulsed to cleared before
                // UpdateMemoryLibs is sent. No item query runs inside this command.
                MemoryItemsPage.Index = 1;
                CheckAllMemoryItems = true;
                CheckAllMemoryItems = false;

                MessageBase.Notify("UpdateMemoryLibs", "");
            }));
            #endregion

            #region 批量选择文件
            UpdateCheckedAllFileLibsCommand = new RelayCommand((obj =>
            {
                // Accepts the strings CheckedAll and UncheckedAll; any other value leaves the
                // selection unchanged. ToList makes a snapshot so the List ForEach method can be
                // used.
                var obj2 = obj.ToString();
                if (obj2 == "CheckedAll")
                {
                    FileMenuLists.ToList().ForEach(t => t.IsSelected = true);
                }
                else if (obj2 == "UncheckedAll")
                {
                    FileMenuLists.ToList().ForEach(t => t.IsSelected = false);
                }
            }));
            #endregion

            #region 批量选择文件记忆
            UpdateCheckedAllFileItemsCommand = new RelayCommand((obj =>
            {
                // Acts on MainListsFile, so after a local search only the filtered rows are
                // checked. AddNewToMemoryLib later reads IsChecked from that same collection.
                var obj2 = obj.ToString();
                if (obj2 == "CheckedAll")
                {
                    MainListsFile.ToList().ForEach(t => t.IsChecked = true);
                }
                else if (obj2 == "UncheckedAll")
                {
                    MainListsFile.ToList().ForEach(t => t.IsChecked = false);
                }
            }));
            #endregion

            #region 批量选择记忆库句对
            UpdateCheckedAllMemoryItemsCommand = new RelayCommand((obj =>
            {
                // Acts only on MainListsMemory, which holds a single server page. CheckedAll
                // therefore selects just the rows of the visible page, and
                // DeleteMemoryItemsCommand deletes only those.
                var obj2 = obj.ToString();
                if (obj2 == "CheckedAll")
                {
                    MainListsMemory.ToList().ForEach(t => t.IsChecked = true);
                }
                else if (obj2 == "UncheckedAll")
                {
                    MainListsMemory.ToList().ForEach(t => t.IsChecked = false);
                }
            }));
            #endregion

            #region 保存更新后的记忆库数据
            SaveLeftMemoryItemCommand = new RelayCommand(( async (o) =>
             {
                 // Items 0 and 1 are the source and target texts and item 2 is the MFModel; both
                 // texts must contain more than spaces. The two texts are sent together because
                 // UpdateMemoryItemAsync takes source and target in one call.
                 var values = (o as List<object>);
                 if (string.IsNullOrWhiteSpace(values[0].ToString().TrimEnd(' ').TrimStart(' '))
                     || string.IsNullOrWhiteSpace(values[1].ToString().TrimEnd(' ').TrimStart(' ')))
                 {
                     MessageBase.Info(LanguageManager.Lang.StringMsg_EnterNullText);
                     return;
                 }
                 var sourceContent = values[0].ToString();
                 var targetContent = values[1].ToString();
                 var itemId = (values[2] as MFModel).Id;
                 Log.Info("UpdateMemoryItemAsync sourceContent->" + itemId);
                 await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.UpdateMemoryItemAsync(itemId, sourceContent, targetContent));

                 var value = (values[2] as MFModel);
                 value.Source = values[0].ToString();
                 value.Target = values[1].ToString();
                 //当需要修改的时候保存左右都需要修改
                 value.IsLeftShowEdit = false;
                 // Switches the left cell back from the editor to display and marks it modified;
                 // the right cell's flags are left untouched.
                 value.IsLeftShowDisplay = true;
                 value.IsLeftModify = true;
             }));
            #endregion

            #region 保存更新后的记忆库数据
            SaveRightMemoryItemCommand = new RelayCommand((async (o) =>
            {
                // Uses the same validation and request as the left-side save. Afterwards only the
                // flags of the right cell change.
                var values = (o as List<object>);
                if (string.IsNullOrWhiteSpace(values[0].ToString().TrimEnd(' ').TrimStart(' '))
                    || string.IsNullOrWhiteSpace(values[1].ToString().TrimEnd(' ').TrimStart(' ')))
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_EnterNullText);
                    return;
                }
                var sourceContent = values[0].ToString();
                var targetContent = values[1].ToString();
                var itemId = (values[2] as MFModel).Id;
                Log.Info("UpdateMemoryItemAsync tgtContent->" + itemId);

                await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.UpdateMemoryItemAsync(itemId, sourceContent, targetContent));

                var value = (values[2] as MFModel);
                value.Source = values[0].ToString();
                value.Target = values[1].ToString();
                //当需要修改的时候保存左右都需要修改
                value.IsRightShowEdit = false;
                value.IsRightShowDisplay = true;
                value.IsRightModify = true;
            }));
            #endregion

            #region 显示查找和替换窗口
            //发送通知
            ShowFindAndReplaceCommand = new RelayCommand((() =>
            {
                var title = LanguageManager.Lang.StringWindow_FindAndReplace;//查找和替换
                // On a negative result, the shared find and replace texts are cleared and
                // ClearReplace is sent. A confirmed result does nothing here.
                CallFindReplaceRequest.Raise(new CallBackNotification { Title = title }, r =>
                {
                    ((IConfirmation)r).Confirmed.TrueAction(() =>
                    {
                    }).FalseAction(() =>
                    {
                        CacheService.Current.FindText = CacheService.Current.ReplaceText = null;
                        MessageBase.Notify("ClearReplace", "");
                    });
                });
            }));
            #endregion

            #region 显示添加记忆库记录窗口
            //发送通知
            ShowNewSentencePairCommand = new RelayCommand((() =>
            {
                var title = LanguageManager.Lang.StringWindow_AddSentencePair;//添加句对
                // After a confirmed add, the memory list restarts at page 1 and the menus are
                // refreshed. The confirmation box's callback runs this command again, so another
                // pair can be entered right away. The ?? operator turns a missing localized
                // message into an empty string.
                CallNewSentencePairRequest.Raise(new CallBackNotification { Title = title }, r =>
                {
                    ((IConfirmation)r).Confirmed.TrueAction(() =>
                    {
                        MemoryItemsPage.Index = 1;
                        MessageBase.Notify("UpdateMemoryLibs", "");
                        MessageBase.ConfirmSepical(LanguageManager.Lang.StringMsg_AddSuccessed ?? "", () =>
                        {
                            ShowNewSentencePairCommand.Execute(null);
                        });
                    });
                });
            }));
            #endregion

            #region 查询条件控制
            Rencent7DateCommand = new RelayCommand((() =>
            {
                // The type is set before the panel closes because the IsDateOpen setter reads
                // MemoryDateType to decide which date range and radio to restore.
                MemoryDateType = Modules.Components.ViewModels.MemoryDateType.Rencent7;
                IsDateOpen = false;
            }));

            AllDateCommand = new RelayCommand((() =>
            {
                MemoryDateType = Modules.Components.ViewModels.MemoryDateType.All;
                IsDateOpen = false;
            }));

            CustomDateCommand = new RelayCommand((() =>
            {
            }));

            EnsureCustomDateCommand = new RelayCommand((() =>
            {
                // Custom is applied only here. Closing the panel with Custom as the type keeps the
                // picked dates, which MemoryCommonAction then sends.
                MemoryDateType = Modules.Components.ViewModels.MemoryDateType.Custom;
                IsDateOpen = false;
            }));

            #endregion 查询条件控制

            #region 处理大图标改「文件」
            HandleFileToDisplayCommand = new RelayCommand((async obj =>
            {
                // Switching the detail area to a file unchecks the memory menu entry. The detail
                // model is replaced only when it was the memory one, so selecting another file
                // keeps the existing model.
                ClearMemoryLibChecked();
                if (DetailUIModel is MemoryDetailsUIModel)
                {
                    DetailUIModel = new FileDetailsUIModel();
                }

                CheckAllFileItems = false;

                await FileCommonAction(obj as FileInfoVModel);
            }));
            #endregion

            #region 处理小图标改「记忆库」
            HandleMemoryToDisplayCommand = new RelayCommand((async obj =>
            {
                // Mirrors the file case. The page is also reset to 1 because memory items are
                // paged on the server, while file items are loaded whole.
                ClearFileLibChecked();
                if (DetailUIModel is FileDetailsUIModel)
                {
                    DetailUIModel = new MemoryDetailsUIModel();
                }

                CheckAllMemoryItems = false;
                MemoryItemsPage.Index = 1;
                await MemoryCommonAction(obj as ExtendMenuInfoVModel);
            }));
            #endregion

            #region 文件库查询或翻页
            QueryFileLibsCommand = new RelayCommand((async obj =>
            {
                // Paging words move the 1-based Index. Sort words return to page 1, advance the
                // clicked column through HandleBoolValue and clear the other columns. Every
                // argument, including unknown ones, ends in GetFileMenus.
                var param = obj.ToString();
                switch (param)
                {
                    case "First":
                        FileLibsPage.Index = 1;
                        break;
                    case "Last":
                        FileLibsPage.Index = FileLibsPage.TotalPages;
                        break;
                    case "Previous":
                        FileLibsPage.Index = FileLibsPage.Index - 1;
                        break;

                    case "Next":
                        FileLibsPage.Index = FileLibsPage.Index + 1;
                        break;

                    case "isSrcLanguageAsc":
                        FileLibsPage.Index = 1;

                        var src = IsSrcLanguageAsc;
                        HandleBoolValue(ref src);

                        IsSrcLanguageAsc = src;

                        // isCreateTimeAsc is assigned through the field here, so no
                        // IsMemoryItemCreateTimeAsc change notification is raised for it.
                        isCreateTimeAsc = IsMemoryCountAsc = IsFileNameAsc = null;
                        break;

                    case "isCreateTimeAsc":
                        FileLibsPage.Index = 1;
                        var create = isCreateTimeAsc;
                        HandleBoolValue(ref create);
                        IsSrcLanguageAsc = null;
                        isCreateTimeAsc = create;
                        IsMemoryCountAsc = null;
                        IsFileNameAsc = null;
                        break;

                    case "isMemoryCountAsc":
                        FileLibsPage.Index = 1;
                        var count = IsMemoryCountAsc;
                        HandleBoolValue(ref count);
                        IsSrcLanguageAsc = null;
                        isCreateTimeAsc = null;
                        IsMemoryCountAsc = count;
                        IsFileNameAsc = null;
                        break;

                    case "isFileNameAsc":
                        FileLibsPage.Index = 1;

                        var file = IsFileNameAsc;
                        HandleBoolValue(ref file);

                        IsSrcLanguageAsc = null;
                        isCreateTimeAsc = null;
                        IsMemoryCountAsc = null;
                        IsFileNameAsc = file;
                        break;

                    default: break;
                }
                await GetFileMenus();
            }));
            #endregion

            #region 记忆库句对查询或翻页
            QueryMemoryItemsCommand = new RelayCommand((obj =>
            {
                // Uses the same paging words as the file list, and Sort cycles the create-time
                // order. QueryMemoryItems then reloads the library cached in
                // CacheService.Current.MemoryLib; it is async void, so this command does not wait
                // for it.
                var param = obj.ToString();

                switch (param)
                {
                    case "First":
                        MemoryItemsPage.Index = 1;
                        break;
                    case "Last":
                        MemoryItemsPage.Index = MemoryItemsPage.TotalPages;
                        break;
                    case "Previous":
                        MemoryItemsPage.Index = MemoryItemsPage.Index - 1;
                        break;
                    case "Next":
                        MemoryItemsPage.Index = MemoryItemsPage.Index + 1;
                        break;
                    case "Sort":
                        MemoryItemsPage.Index = 1;

                        var value = IsMemoryItemCreateTimeAsc;
                        HandleBoolValue(ref value);

                        IsMemoryItemCreateTimeAsc = value;
                        break;
                    default: break;
                }

                QueryMemoryItems();
            }));
            #endregion

            QueryFileItemsCommand = new RelayCommand((() =>
             {
                 // File items have no server paging, so a query simply reruns the local search.
                 SearchLocalFileItemsCommand.Execute("SearchFileItems");
             }));

            #region 导入单个文件到记忆
            ImportSigleFileToMemoryCommand = new RelayCommand((async () =>
            {
                // Item1 of the tuple is true when a file was chosen, and Item2 is that file's
                // path. The progress value is set to a fixed 68 and importing is disabled during
                // the request. The library id comes from the Tag of the cached MemoryLib.
                var showResult = LocalClientService.ShowOpenSampleDirectory();
                if (showResult.Item1 == true)
                {
                    ImportFilePercent = 68;
                    CanImportToMemory = false;
                    var file = showResult.Item2;
                    var importSuccessed = true;

                    Log.Info("ImportMemoryLibAsync->" + Convert.ToInt64(CacheService.Current.MemoryLib.Tag));

                    // The error callback clears importSuccessed, so the list is reloaded from page
                    // 1 only after a successful import. Importing is enabled again in both cases.
                    await AsyncExtessions.ExecuteRequestHandleAsync(this, ClientManager.ImportMemoryLibAsync(System.Guid.NewGuid(), Convert.ToInt64(CacheService.Current.MemoryLib.Tag), file), (exception) =>
                    {
                        importSuccessed = false;
                        Log.Error("ImportSigleFileToMemory Failed", exception);
                        MessageBase.Info(LanguageManager.Lang.StringError_ImportFileFailed);
                    }, false, false);

                    if (importSuccessed)
                    {
                        MemoryItemsPage.Index = 1;
                        await MemoryCommonAction(CacheService.Current.MemoryLib as ExtendMenuInfoVModel);
                    }
                    CanImportToMemory = true;
                }
            }));
            #endregion

            ShowSampleFileCommand = new RelayCommand((() =>
             {
                 // The folder is resolved against Environment.CurrentDirectory, the process
                 // working directory, which need not be the folder of the executable.
                 var sampleFilePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "Files");
                 LocalClientService.OpenTransletedFile(sampleFilePath, false);
             }));

            #region 显示添加记忆库窗口
            ShowNewMemoryCommand = new RelayCommand((() =>
            {
                // Opening the add-library window is left to whoever handles ShowAddMemory; the
                // callback passed here is empty.
                MessageBase.NotifyCallBack("ShowAddMemory", () =>
                {
                }, false);
            }));
            #endregion

            LostLeftMemoryItemCommand = new RelayCommand((obj =>
            {
                // Closes the left editor without saving: the display cell is shown again and
                // nothing is sent to the server. The right-side command below does the same for
                // the right cell.
                var m = obj as MFModel;
                m.IsLeftShowEdit = false;
                m.IsLeftShowDisplay = true;
            }));

            LostRightMemoryItemCommand = new RelayCommand((obj =>
            {
                var m = obj as MFModel;
                m.IsRightShowEdit = false;
                m.IsRightShowDisplay = true;
            }));

            FileLibCheckedCommand = new RelayCommand((obj =>
            {
                // The first file type entry is unchecked on every run, and the clicked entry is
                // checked again only when it has no FileType. IsIndexChanged is set on the page,
                // but GetFileMenus is not called here.
                FileTypeModels.First().IsChecked = false;
                if (obj is FileTypeVModel)
                {
                    if ((obj as FileTypeVModel).FileType == null)
                    {
                        (obj as FileTypeVModel).IsChecked = true;
                    }
                }
                FileLibsPage.IsIndexChanged = true;
            }));

            ChangeFileMenuCommand = new RelayCommand((() =>
            {
                // Expands the file section and collapses the memory section. A simple file menu
                // gets width 630 with IsMenuDetail set; any other menu model falls back to 260.
                IsExpand1 = false;
                IsExpand2 = true;
                if (FileMenuModel is FileMenuSimpleUIModel)
                {
                    MenuWidth = 630;
                    IsMenuDetail = true;
                }
                else
                {
                    MenuWidth = 260;
                    IsMenuDetail = false;
                }
            }));
            ChangeMemoryMenuCommand = new RelayCommand((() =>
            {
                // Memory counterpart of the file command: a simple memory menu gets width 520, and
                // any other model gets 260.
                IsExpand2 = false;
                IsExpand1 = true;
                if (MemoryMenuModel is MemoryMenuSimpleUIModel)
                {
                    MenuWidth = 520;
                    IsMenuDetail = true;
                }
                else
                {
                    MenuWidth = 260;
                    IsMenuDetail = false;
                }
            }));
        }

        //删除文件
        private async Task DeleteFileLibsAction(List<long> ids)
        {
            // Logs the ids as a comma-separated list and deletes them all in one request. Callers
            // reload the list themselves.
            Log.Info("删除文件目录 DeleteFileLibsAsync ->参数 : " + String.Join(",", ids));
            await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.DeleteFileLibsAsync(ids));
        }

        //查询文件条目
        private async void LocalQueryFileItems()
        {
            // async void wrapper, so callers cannot await it and an exception from
            // HandleSearchFileItems is not returned to them.
            await HandleSearchFileItems();
        }

        private Task HandleSearchFileItems()
        {
            // Runs on a thread-pool thread through Task.Run, and does nothing when no items are
            // loaded. A search text keeps rows whose Target or Source contains it (case-sensitive
            // String.Contains), renumbers them from 1, marks every second row odd and copies
            // Target to Target2. An empty text restores every row of the clone.
            return Task.Run(() =>
            {
                if (MainListsFileClone != null && MainListsFileClone.Count != 0)
                {
                    if (!string.IsNullOrEmpty(FileItemsSearchText))
                    {
                        MainListsFile = new ObservableCollection<MFModel>(
                        MainListsFileClone.Where(T => T.Target.Contains(FileItemsSearchText) || T.Source.Contains(FileItemsSearchText)).ToList());

                        // The filtered rows are the same objects as in MainListsFileClone, so the
                        // numbering written here also changes those clone entries. For example,
                        // matches at clone positions 3 and 9 get Index 1 and 2, and the second
                        // match is marked odd.
                        Parallel.For(0, MainListsFile.Count, T =>
                        {
                            MainListsFile[T].Index = T + 1;
                            if (T % 2 != 0)
                            {
                                MainListsFile[T].IsOdd = true;
                            }
                            else
                            {
                                MainListsFile[T].IsOdd = false;
                            }
                            MainListsFile[T].Target2 = MainListsFile[T].Target;
                        });
                        // Clear2Replace is sent only after a filtered search.
                        MessageBase.Notify("Clear2Replace", "");
                        FileItems = new AsyncVirtualizingCollection<MFModel>(new FileItemsProvider(MainListsFile), 200);
                    }
                    else
                    {
                        MainListsFile = new ObservableCollection<MFModel>(MainListsFileClone);
                        Parallel.For(0, MainListsFileClone.Count, T =>
                        {
                            MainListsFileClone[T].Index = T + 1;
                            if (T % 2 != 0)
                                MainListsFileClone[T].IsOdd = true;
                            else
                                MainListsFileClone[T].IsOdd = false;
                            MainListsFileClone[T].Target2 = MainListsFileClone[T].Target;
                        });
                        FileItems = new AsyncVirtualizingCollection<MFModel>(new FileItemsProvider(MainListsFileClone), 200);
                    }
                }
            });
        }
        #region 添加句对到记忆库
        private async Task AddNewToMemoryLib(int id, string sText, string tText)
        {
            // Wraps one source and target pair in a list and adds it under the cached FileLib's
            // ID. CacheService.Current.FileLib must be set, which FileCommonAction does when a
            // file is opened.
            List<MemoryItemForAdd> mias = new List<MemoryItemForAdd>() { new MemoryItemForAdd() { SrcContent = sText, TgtContent = tText } };


            Log.Info("更新记忆库句对 AddOrUpdateMemoryItemsAsync ->参数 : Domain id:" + id + ",FileLibId:" + CacheService.Current.FileLib.ID + ",条数:" + mias.Count);
            await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.AddOrUpdateMemoryItemsAsync(id, CacheService.Current.FileLib.ID, mias));
        }

        private async Task SetAddFileCount()
        {

        }
        #endregion
        private async Task<bool> AddNewToMemoryLib(int id)
        {
            // Collects every checked row of MainListsFile, so after a local search only the
            // visible checked rows are sent. With none checked, it shows a message, clears the
            // waiting indicator itself and returns false; otherwise it calls the proxy directly
            // and returns true.
            List<MemoryItemForAdd> mias = MainListsFile.Where(t => t.IsChecked).Select(T => new MemoryItemForAdd()
            {
                SrcContent = T.Source,
                TgtContent = T.Target
            }).ToList();
            if (mias.Count == 0)
            {
                MessageBase.Info(LanguageManager.Lang.StringMsg_SelectNoItems);
                base.IsShowWaiting = false;
                return false;
            }
            Log.Info("添加记忆库句对 AddOrUpdateMemoryItemsAsync ->参数 : Domain id:" + id + ",FileLibId:" + CacheService.Current.FileLib.ID + ",条数:" + mias.Count);
            await ClientManager.Proxy.AddOrUpdateMemoryItemsAsync(id, CacheService.Current.FileLib.ID, mias);
            return true;
        }

        private void HandleBoolValue(ref bool? value)
        {
            // Cycles a tri-state sort flag: null becomes true, false becomes true, and true
            // becomes false. The first click therefore sorts ascending, later clicks alternate,
            // and the flag never returns to null here.
            if (!value.HasValue)
            {
                value = true;
                return;
            }
            else
            {
                if (value.HasValue && !(bool)value)
                {
                    value = true;
                    return;
                }
                else
                {
                    value = false;
                    return;
                }
            }
        }

        public void HandleChangeMemoryMenu()
        {
            // Toggles between the simple and detail memory menus. Going to detail changes only the
            // memory menu and sends 1060 with AdjustMinWidth. Going back resets both the memory
            // and file menus to simple and sends 870.
            if (MemoryMenuModel is MemoryMenuSimpleUIModel)
            {
                MemoryMenuModel = new MemoryMenuDetailUIModel();

                MessageBase.NotifyObject("AdjustMinWidth", 1060);
            }
            else
            {
                FileMenuModel = new FileMenuSimpleUIModel();
                MemoryMenuModel = new MemoryMenuSimpleUIModel();
                MessageBase.NotifyObject("AdjustMinWidth", 870);
            }
        }

        public void HandleChangeFileMenu()
        {
            // File counterpart: switching to detail changes only the file menu, while returning to
            // simple resets both menus.
            if (FileMenuModel is FileMenuSimpleUIModel)
            {
                FileMenuModel = new FileMenuDetailUIModel();
                MessageBase.NotifyObject("AdjustMinWidth", 1060);
            }
            else
            {
                FileMenuModel = new FileMenuSimpleUIModel();
                MemoryMenuModel = new MemoryMenuSimpleUIModel();
                MessageBase.NotifyObject("AdjustMinWidth", 870);
            }
        }
        private async Task<UserWord> GetLeftWordsCount()
        {
            // Returns the UserWord that holds RemainWords and the optional DateDue used by the
            // word count and due labels.
            var re = await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.GetRemainWordsAsync());
            return re;
        }

        public async void QueryMemoryItems()
        {
            // Requeries the library last stored in CacheService.Current.MemoryLib with the current
            // filters and page. It is async void, so callers continue before the query ends.
            await MemoryCommonAction(CacheService.Current.MemoryLib as ExtendMenuInfoVModel);
        }

        public async override void LoadedAction()
        {
            base.LoadedAction();

            // Both pages restart at index 1 with 10 rows per page. DetailUIModel is chosen before
            // the menus load because GetMemoryMenus and GetFileMenus check its type to decide
            // which list gets a checked entry.
            FileLibsPage = new PageInfoVModel() { Index = 1, Size = 10 };
            MemoryItemsPage = new PageInfoVModel() { Index = 1, Size = 10 };
            if (CacheService.Current.IsShowWithMemory)
            {
                IsExpand1 = true;
                DetailUIModel = new MemoryDetailsUIModel();
            }
            else
            {
                IsExpand2 = true;
                DetailUIModel = new FileDetailsUIModel();
            }
            var words = await GetLeftWordsCount();
            RemainWordsCount = words.RemainWords.ToString();
            DueDate = !words.DateDue.HasValue ? "" : (words.DateDue.Value.ToString("yyyy-MM-dd") + LanguageManager.Lang.StringLabel_Due);
            MemoryMenuHeadModel = new MemoryMenuHeadSimpleUIModel();//默认是简洁版
            MemoryMenuModel = new MemoryMenuSimpleUIModel();//默认是简洁版

            FileMenuHeadModel = new FileMenuHeadSimpleUIModel();//默认是简洁版
            FileMenuModel = new FileMenuSimpleUIModel();//默认是简洁版

            MemoryMenuLists = new ObservableCollection<ExtendMenuInfoVModel>();

            // FileTypeModels must be filled before GetFileMenus runs, because that method reads
            // the checked file type from it.
            FileTypeModels = new ObservableCollection<FileTypeVModel>(GetFileTypeModels());

            var userConfiguration = UserConfigurationMapper.MapVmodelToEntity(LocalClientService.GetUserConfiguration((Y, K) => Y == CacheService.Current.User.UserName.ToLower()));
            // Any DoubleLang value other than 0 counts as bilingual.
            IsDoubleLang = (int)userConfiguration.DoubleLang != 0;
            await GetMemoryMenus();
            await GetFileMenus();
            await GetFlags();
            // InitDomainModel runs after GetMemoryMenus because, when the user has no stored
            // domain version, it takes the first memory library as the domain.
            await InitDomainModel();

        }

        private async Task<List<EntityModels.Menu.MenuInfo>> GetDomains()
        {
            // Maps the domain view models from LocalClientService.GetDomains to MenuInfo entities
            // for InitDomainModel.
            var models = await LocalClientService.GetAllDomains();
            var models2 = await LocalClientService.GetDomains();
            return models2.Select(t => MenuInfoMapper.MapVmodelToEntity(t)).ToList();
        }

        private async Task InitDomainModel()
        {
            int selectedDomainID;
            DomainCBModel = new MenuInfoVModel();
            var models = await GetDomains();

            selectedDomainID = await LocalClientService.GetUserDomainVersion(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType);

            // A stored id of 0 means no choice has been made, so the first memory library becomes
            // the domain, with its long Tag unboxed and narrowed to int. Otherwise a domain
            // without children matches on its own ID, and one with children matches when any child
            // has that ID. If nothing matches, DomainCBModel stays the empty MenuInfoVModel
            // created above.
            if (selectedDomainID == 0)
            {
                DomainCBModel = new MenuInfoVModel() { ID = (int)(long)MemoryMenuLists[0].Tag, Name = MemoryMenuLists[0].Name };
                DomainCBModel.IsChecked = true;
            }
            else
            {
                for (int i = 0; i < models.Count; i++)
                {
                    if (models[i].Items.Count == 0)
                    {
                        if (models[i].ID != selectedDomainID)
                        {
                            continue;
                        }
                        DomainCBModel = MenuInfoMapper.MapEntityToVModel(models[i]);
                        DomainCBModel.IsChecked = true;
                        break;
                    }
                    else if (models[i].Items.Any(t => t.ID == selectedDomainID))
                    {
                        DomainCBModel = MenuInfoMapper.MapEntityToVModel(models[i].Items.First(t => t.ID == selectedDomainID));
                        DomainCBModel.IsChecked = true;
                        break;
                    }
                }

            }
            // The combo list is built from the top-level domain entries.
            DomainCBModels = new CBViewModel(models.Select(T => MenuInfoMapper.MapEntityToVModel(T)).ToList(), "Menu");
        }
        private async Task GetFlags(string sourceCode = null,string targetCode = null)
        {
            // Loads all flags, lets FlagInfo4Lang adjust them, and inserts a preselected All entry
            // with an empty LangCode at the top. MemoryCommonAction treats an empty Tag as no
            // language filter. Source and target lists each get their own MenuInfoVModel objects,
            // so checking an entry in one list does not affect the other.
            var flagInfoEntities = await LocalClientService.GetAllFlags();
            var flagNames = flagInfoEntities;
            LocalClientService.FlagInfo4Lang(flagNames);
            //default
            flagNames.Insert(0, new FlagInfo
            {
                LangCode = "",
                Name = LanguageManager.Lang.StringCode_All,
                IsSelected = true,
            });
            SourceLangCBModels = new CBViewModel(flagNames.Clone().Select(flag => new MenuInfoVModel
            {
                Tag = flag.LangCode,
                Name = flag.Name,
                IsChecked = flag.IsSelected
            }).ToList(), "Combo");

            TargetLangCBModels = new CBViewModel(flagNames.Clone().Select(flag => new MenuInfoVModel
            {
                Tag = flag.LangCode,
                Name = flag.Name,
                IsChecked = flag.IsSelected
            }).ToList(), "Combo");
        }

        private List<FileTypeVModel> GetFileTypeModels()
        {
            return LocalClientService.GetFileTypeModels();
        }

        private async Task GetMemoryMenus()
        {
            Log.Info("获取记忆库目录列表 GetMemoryLibsAsync ->参数 :  无");
            // Each library becomes a menu entry whose Tag is the library id. Its MemoryLists hold
            // one row per language direction, with the language names taken from LanguageType and
            // the item count.
            var r = await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.GetMemoryLibsAsync());

            Log.Info("获取记忆库目录列表 GetMemoryLibsAsync ->结果: " + String.Join(",", r.Select(T => "\r\n" + T.Id + "+" + T.Name)));
            MemoryMenuLists = new ObservableCollection<ExtendMenuInfoVModel>(r.Select(lib =>
            {
                return new ExtendMenuInfoVModel
                {
                    Tag = lib.Id,
                    Name = lib.Name,
                    Header = lib.Name,
                    MemoryLists = new ObservableCollection<MemoryInfoVModel>(lib.Directions.Select(T =>
                    {
                        var model = new MemoryInfoVModel();
                        model.ItemSource = Enum.GetName(typeof(LanguageType), T.SrcLanguageType);
                        model.ItemTarget = Enum.GetName(typeof(LanguageType), T.TgtLanguageType);
                        model.ItemCount = T.Count;
                        return model;
                    }))
                };
            }));

            //fix:记忆为空时，右侧为当初被选竟的记忆名
            if (DetailUIModel is MemoryDetailsUIModel)
            {
                // With the memory detail shown, the previously cached library is checked again if
                // it still exists. When nothing is cached, the first entry is checked. When the
                // cached library is gone, the first entry is checked only if no entry is checked
                // yet. First throws on an empty list.
                if (CacheService.Current.MemoryLib == null)
                {
                    MemoryMenuLists.First().IsChecked = true;
                }
                else
                {
                    if (MemoryMenuLists.FirstOrDefault(T => T.Tag.ToString() == CacheService.Current.MemoryLib.Tag.ToString()) != null)//两种形式的ID进行对比确保类型一致
                    {
                        MemoryMenuLists.FirstOrDefault(T => T.Tag.ToString() == CacheService.Current.MemoryLib.Tag.ToString()).IsChecked = true;
                    }
                    else if (!MemoryMenuLists.Any(T => T.IsChecked == true))
                    {
                        MemoryMenuLists.First().IsChecked = true;
                    }
                }
            }
            else
            {
                // With the file detail shown, any checked memory entry is cleared.
                ClearMemoryLibChecked();
            }
        }

        private async Task GetFileMenus()
        {
            // The file type filter comes from the first checked FileTypeModels entry. With none
            // checked, or when that entry has a null FileType, no type filter is sent.
            if (FileTypeModels.FirstOrDefault(T => T.IsChecked) == null)
            {
                FileLibFileType = null;
            }
            else
            {
                FileLibFileType = FileTypeModels.FirstOrDefault(T => T.IsChecked).FileType;
            }
            var request = new
            {
                searchText = FileLibSearchText,
                fileType = FileLibFileType,
                pageIndex = FileLibsPage.Index == 0 ? 0 : FileLibsPage.Index - 1,
                pageSize = FileLibsPage.Size
            };
            Log.Info("获取文件目录列表 GetFileLibsAsync ->参数 : " + request);
            var result = await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.GetFileLibsAsync(request.searchText,
                request.fileType, request.pageIndex, request.pageSize, IsFileNameAsc, IsSrcLanguageAsc, isCreateTimeAsc, IsMemoryCountAsc));
            Log.Info("获取文件目录列表 GetFileLibsAsync ->结果 : " + String.Join(",", result.Result.Select(T => "\r\n" + T.Id + "+" + T.Name)));
            FileMenuLists = new ObservableCollection<FileInfoVModel>(result.Result.Select(f =>
            {
                // CreateTime is converted to local time and formatted as yyyy-MM-dd HH:mm:ss for
                // display, and the source and target languages are shown by their LanguageType
                // names.
                return new FileInfoVModel()
                {
                    Name = f.Name,
                    ID = f.Id,
                    ItemSource = Enum.GetName(typeof(LanguageType), f.SrcLanguageType),
                    ItemTarget = Enum.GetName(typeof(LanguageType), f.TgtLanguageType),
                    ItemCount = f.MemoryCount,
                    JoinTime = System.TimeZone.CurrentTimeZone.ToLocalTime(Convert.ToDateTime(f.CreateTime.DateTime)).ToString("yyyy-MM-dd HH:mm:ss"),
                    FileType = f.FileType.ToString(),
                    ExportPercent = 0,
                };
            }));
            FileLibsPage.TotalCount = result.TotalCount;
            // Page counts round up: 23 libraries at 10 per page give 23 / 10 + 1 = 3 pages, while
            // 20 give exactly 2. The 1-based Index is restored from the 0-based request index, or
            // set to 0 when the result is empty.
            FileLibsPage.TotalPages = FileLibsPage.TotalCount % FileLibsPage.Size == 0 ? FileLibsPage.TotalCount / FileLibsPage.Size : FileLibsPage.TotalCount / FileLibsPage.Size + 1;
            FileLibsPage.Index = result.TotalCount == 0 ? 0 : request.pageIndex + 1;

            if (FileMenuLists.Count > 0)
            {
                // When the file detail is active and no entry is checked, the first entry is
                // checked; with the memory detail active, the check is cleared instead. An empty
                // result empties the shown file items.
                if (DetailUIModel is FileDetailsUIModel)
                {
                    if (FileMenuLists.Any(T => T.IsChecked == true) == false)
                    {
                        FileMenuLists.First().IsChecked = true;
                    }
                }
                else
                {
                    ClearFileLibChecked();
                }
            }
            else
            {
                if (MainListsFile != null)
                {
                    MainListsFile.Clear();
                    FileItems = new AsyncVirtualizingCollection<MFModel>(new FileItemsProvider(MainListsFile.ToList()), 200);
                }
            }
        }

        private void ClearFileLibChecked()
        {
            if (FileMenuLists != null)
                if (FileMenuLists.Any(T => T.IsChecked == true))
                {
                    // Unchecks only the first checked entry; any other checked entries stay
                    // checked.
                    FileMenuLists.First(T => T.IsChecked == true).IsChecked = false;
                }
        }
        private void ClearMemoryLibChecked()
        {
            // Same as ClearFileLibChecked but for the memory menu. It has no null check, so
            // MemoryMenuLists must already exist, which LoadedAction ensures before any menu
            // loads.
            if (MemoryMenuLists.Any(T => T.IsChecked == true))
            {
                MemoryMenuLists.First(T => T.IsChecked == true).IsChecked = false;
            }
        }

        #region 右侧（记忆库数据操作）

        //记忆库句对查询操作
        private async Task<bool> MemoryCommonAction(ExtendMenuInfoVModel item)
        {
            // The library id is the entry's Tag unboxed as long. Language filters are parsed from
            // the combo Tags into LanguageType, and an empty Tag (the All entry) or no selection
            // means no filter. Dates are sent only when the date type is not All.
            long iitem = (long)item.Tag;
            string itemSearchText = MemoryItemsSearchText;
            LanguageType? iitemSourceLang = (SourceLangCBModel != null && !string.IsNullOrEmpty(SourceLangCBModel.Tag.ToString())) ? (LanguageType?)Enum.Parse(typeof(LanguageType), SourceLangCBModel.Tag.ToString()) : null;
            LanguageType? iitemTargetLang = (TargetLangCBModel != null && !string.IsNullOrEmpty(TargetLangCBModel.Tag.ToString())) ? (LanguageType?)Enum.Parse(typeof(LanguageType), TargetLangCBModel.Tag.ToString()) : null;

            DateTime? iitemDateFrom = MemoryDateType == Client.Modules.Components.ViewModels.MemoryDateType.All ? default(DateTime?) : MemoryItemDateFrom;
            DateTime? iitemDateTo = MemoryDateType == Client.Modules.Components.ViewModels.MemoryDateType.All ? default(DateTime?) : MemoryItemDateTo;

            // pageIndex is 0-based: Index 1 requests page 0, and Index 0 also maps to page 0.
            var request = new
            {
                memoryLibId = iitem,
                searchText = itemSearchText,
                srcLanguageType = iitemSourceLang,
                tgtLanguageType = iitemTargetLang,
                dateFrom = iitemDateFrom,
                dateTo = iitemDateTo,
                pageIndex = MemoryItemsPage.Index == 0 ? 0 : MemoryItemsPage.Index - 1,
                pageSize = MemoryItemsPage.Size,
                isCreateTimeAsc = IsMemoryItemCreateTimeAsc
            };
            Log.Info("获取记忆库数据 GetMemoryItemsAsync ->参数 : " + request);
            var result = await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.GetMemoryItemsAsync(request.memoryLibId, request.searchText,
                request.srcLanguageType, request.tgtLanguageType, request.dateFrom, request.dateTo,
                request.pageIndex, request.pageSize, request.isCreateTimeAsc));
            Log.Info("获取记忆库数据 GetMemoryItemsAsync ->结果(IDS) :" + String.Join(",", result.Result.Select(T => String.Format("\r\n {0}", T.Id))));
            // Flag image paths are built from the LanguageType name plus _selected.png under the
            // Images/Flags folder of the Client.Common assembly.
            MainListsMemory = new ObservableCollection<MFModel>(result.Result.Select(T => new MFModel()
            {
                Source = T.SrcContent,
                Target = T.TgtContent,
                SourceFlag = "/Client.Common;component/Images/Flags/" + Enum.GetName(typeof(LanguageType), T.SrcLanguageType) + "_selected.png",
                TargetFlag = "/Client.Common;component/Images/Flags/" + Enum.GetName(typeof(LanguageType), T.TgtLanguageType) + "_selected.png",
                Time = T.CreateTime.ToString("yyyy-MM-dd HH:mm"),
                Id = T.Id,
                LeftName = Enum.GetName(typeof(LanguageType), T.SrcLanguageType),
                RightName = Enum.GetName(typeof(LanguageType), T.TgtLanguageType)
            }));
            // Index is the 1-based position found with IndexOf, and rows at odd 0-based positions
            // (the 2nd, the 4th and so on) are marked odd. IsOdd is only ever set to true here.
            MainListsMemory.ToList().ForEach(T =>
            {
                T.Index = MainListsMemory.IndexOf(T) + 1;
                if (MainListsMemory.IndexOf(T) % 2 != 0)
                    T.IsOdd = true;
            });
            MemoryItemsPage.TotalCount = result.TotalCount;
            MemoryItemsPage.TotalPages = MemoryItemsPage.TotalCount % MemoryItemsPage.Size == 0 ? MemoryItemsPage.TotalCount / MemoryItemsPage.Size : MemoryItemsPage.TotalCount / MemoryItemsPage.Size + 1;
            // Page numbers follow the same rounding as the file list. The library is cached only
            // after the reply has been processed; QueryMemoryItems and the import command read it
            // back later.
            MemoryItemsPage.Index = result.TotalCount == 0 ? 0 : request.pageIndex + 1;
            CacheService.Current.MemoryLib = item;
            return true;
        }
        #endregion

        #region 右侧（文件库数据操作）

        //文件库数据查询操作
        private async Task<bool> FileCommonAction(FileInfoVModel item)
        {
            // Loads every item of one file in a single request. Info carries the engine type name,
            // which SaveFileItemCommand later replaces with UserMemoryLib for edited rows.
            Log.Info("获取历史文件数据 GetFileItemsAsync ->参数 : " + item.ID);
            var result = await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.GetFileItemsAsync(item.ID));
            Log.Info("获取历史文件数据 GetFileItemsAsync ->结果(IDS) :" + result.Count);
            MainListsFile = new ObservableCollection<MFModel>(result.Select(T => new MFModel()
            {
                Info = T.EngineType.ToString(),
                Source = T.SrcContent,
                Target = T.TgtContent,
                Id = T.Id,
            }));

            // Numbering runs in parallel, with each iteration writing only its own row; Target2
            // keeps a copy of Target.
            Parallel.For(0, MainListsFile.Count, T =>
            {
                MainListsFile[T].Index = T + 1;
                if (T % 2 != 0)
                    MainListsFile[T].IsOdd = true;
                MainListsFile[T].Target2 = MainListsFile[T].Target;
            });
            // The file must be cached before the name properties are raised, since their getters
            // read CacheService.Current.FileLib. The clone is taken after numbering, so local
            // searches start from numbered rows.
            CacheService.Current.FileLib = item;
            RaisePropertyChanged("FileItemSourceName");
            RaisePropertyChanged("FileItemTargetName");
            MainListsFileClone = MainListsFile.ToList().Clone();
            FileItems = new AsyncVirtualizingCollection<MFModel>(new FileItemsProvider(MainListsFile.ToList()), 200);
            return true;
        }


        /// <summary>
        /// Sends all updates in one request and logs their ids before and after the call.
        /// </summary>
        public async Task SaveFileItemAction(List<Core.ClientService.Model.UpdateFileItem> saveList)
        {
            Log.Info("更新文件句对 UpdateFileItemsAsync->Request : " + String.Join(",", saveList.Select(T => T.Id)));
            await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.UpdateFileItemsAsync(saveList));
            Log.Info("更新文件句对 UpdateFileItemsAsync->Ret : " + String.Join(",", saveList.Select(T => T.Id)));
        }

        //删除记忆库句对
        private async Task DeleteMemoryItemsAction(List<long> ids)
        {
            // Deletes the given memory item ids in one request, logging them before and after the
            // call.
            Log.Info("删除记忆库句对 DeleteMemoryItemsAsync->Request : " + String.Join(",", ids));
            await AsyncExtessions.ExecuteRequestAsync(this, ClientManager.Proxy.DeleteMemoryItemsAsync(ids));
            Log.Info("删除记忆库句对 DeleteMemoryItemsAsync->Ret : " + String.Join(",", ids));
        }

        #endregion 右侧（文件库数据操作）

        public override void UnLoadedAction()
        {
            // Only defers to the base class and resets nothing here, so cached selections such as
            // CacheService.Current.MemoryLib persist until they are replaced.
            base.UnLoadedAction();
        }
        #endregion 方法
    }
}
