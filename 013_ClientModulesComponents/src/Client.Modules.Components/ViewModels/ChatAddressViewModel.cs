/*
 * A dialog view model for a chat-address window: it lets the user pick a source and a target
 * language, fetches a chat URL for them, and saves typed text pairs into a chosen memory library.
 * Loading runs in this order: UpdateLang and InitFlagInfo rebuild the language menus from
 * LocalClientService, then the shared WebAppClient is created if needed and UpdateUrls fills MyUrl
 * and YourUrl. Each language change copies CacheService.Current.Flags into currentFlags, edits
 * that copy, and saves it through UpdateFlags, which reloads the menus. The "SetChatAddressLoaded"
 * and "UpdateLang" messages start these reloads from outside.
 */
using Client.Common.Base;
using Client.Common.Extessions;
using ChatUrlClient;
using Client.Common.ViewModel;
using Client.Controls.Controls;
using Client.EntityModels.Login;
using Client.EntityModels.Menu;
using Client.MapModels;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Core.ClientService.Client;
using Core.ClientService.Model;
using Core.Model;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;

namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// Through IInteractionRequestAware, Prism sets Notification and FinishInteraction when the
    /// dialog opens; OKCommand and CancelCommand use both.
    /// </summary>
    public class ChatAddressViewModel : ViewModelBase, IInteractionRequestAware
    {
        #region 变量
        /// <summary>
        /// Static, so every instance shares one client. It is built only while null, so the user
        /// name and password read at that moment stay in use afterwards.
        /// </summary>
        static WebAppClient WebAppClient;

        MenuInfoVModel _sourceInfo;

        public MenuInfoVModel SourceInfo
        {
            get { return _sourceInfo; }
            set { _sourceInfo = value; RaisePropertyChanged("SourceInfo"); }
        }

        MenuInfoVModel _targetInfo;

        public MenuInfoVModel TargetInfo
        {
            get { return _targetInfo; }
            set { _targetInfo = value; RaisePropertyChanged("TargetInfo"); }
        }

        private ObservableCollection<MenuInfoVModel> _leftMenuLists;

        public ObservableCollection<MenuInfoVModel> LeftMenuLists
        {
            get { return _leftMenuLists; }
            set { _leftMenuLists = value; RaisePropertyChanged("LeftMenuLists"); }
        }

        private ObservableCollection<MenuInfoVModel> _rightMenuLists;

        public ObservableCollection<MenuInfoVModel> RightMenuLists
        {
            get { return _rightMenuLists; }
            set { _rightMenuLists = value; RaisePropertyChanged("RightMenuLists"); }
        }

        string _TestText;

        public string TestText
        {
            get { return _TestText; }
            set { SetProperty(ref _TestText, value); }
        }

        string _CurrentUrl;

        public string CurrentUrl
        {
            get { return _CurrentUrl; }
            set { SetProperty(ref _CurrentUrl, value); }
        }

        string _MyUrl;

        public string MyUrl
        {
            get { return _MyUrl; }
            set { SetProperty(ref _MyUrl, value); }
        }

        string _YourUrl;

        public string YourUrl
        {
            get { return _YourUrl; }
            set { SetProperty(ref _YourUrl, value); }
        }

        private ObservableCollection<LanguageModelVModel> _flagLists;

        public ObservableCollection<LanguageModelVModel> FlagLists
        {
            get { return _flagLists; }
            set { _flagLists = value; RaisePropertyChanged("FlagLists"); }
        }
        LanguageModelVModel _flagsource;
        LanguageModelVModel _flagtarget;

        public LanguageModelVModel SourceFlag
        {
            get { return _flagsource; }
            set { _flagsource = value; RaisePropertyChanged("SourceFlag"); }
        }

        public LanguageModelVModel TargetFlag
        {
            get { return _flagtarget; }
            set { _flagtarget = value; RaisePropertyChanged("TargetFlag"); }
        }

        /// <summary>
        /// A working copy of the cached flags, mapped to entities. It is rebuilt from CacheService
        /// before each edit and then passed whole to SaveUserFlags.
        /// </summary>
        private List<FlagInfo> currentFlags { get; set; }

        private string _PreTransText;
        private string _TransedText;
        private bool _IsDoubleLang;
        private bool _IsOnlyTransedText;

        public string PreTransText
        {
            get { return _PreTransText; }
            set { _PreTransText = value; RaisePropertyChanged("PreTransText"); }
        }

        public string TransedText
        {
            get { return _TransedText; }
            set { _TransedText = value; RaisePropertyChanged("TransedText"); }
        }

        public bool IsDoubleLang
        {
            get { return _IsDoubleLang; }
            set { _IsDoubleLang = value; RaisePropertyChanged("IsDoubleLang"); }
        }

        public bool IsOnlyTransedText
        {
            get { return _IsOnlyTransedText; }
            set { _IsOnlyTransedText = value; RaisePropertyChanged("IsOnlyTransedText"); }
        }

        /// <summary>
        /// This is the item SaveMemoryCommand checks and saves into; GetMemoryLibs fills the
        /// separate MemoryCBModels property.
        /// </summary>
        MenuInfoVModel _memoryCBModel;
        public MenuInfoVModel MemoryCBModel
        {
            get { return _memoryCBModel; }
            set { _memoryCBModel = value; RaisePropertyChanged("MemoryCBModel"); }
        }

        /// <summary>
        /// LoadedAction resets this to 10 on every load.
        /// </summary>
        int _Counter;
        public int Counter
        {
            get { return _Counter; }
            set { _Counter = value; RaisePropertyChanged("Counter"); }
        }

        /// <summary>
        /// LoadedAction sets this to false, and GetUrls sets it to true on a refresh once loading
        /// has finished.
        /// </summary>
        bool _CantRefrensh;
        public bool CantRefrensh
        {
            get { return _CantRefrensh; }
            set { _CantRefrensh = value; RaisePropertyChanged("CantRefrensh"); }
        }

        /// <summary>
        /// LoadedAction keeps this false until the client exists, so GetUrls can tell the first
        /// fetch from a refresh.
        /// </summary>
        private bool IsLoaded { get; set; }

        CBViewModel _MemoryCBModel;
        public CBViewModel MemoryCBModels
        {
            get { return _MemoryCBModel; }
            set { _MemoryCBModel = value; RaisePropertyChanged("MemoryCBModels"); }
        }

        public LocalClientService LocalClientService = new LocalClientService();

        public RelayCommand SaveMemoryCommand { get; set; }
        public RelayCommand TransCommand { get; set; }
        public RelayCommand ClearCommand { get; set; }
        public RelayCommand ChangeFlagCommand { get; set; }
        public RelayCommand UpdateDoubleLangCommand { get; set; }
        public RelayCommand CopyYourUrlCommand { get; set; }
        public RelayCommand OpenMyUrlCommand { get; set; }
        public RelayCommand ToggleCommand { get; set; }
        public RelayCommand CheckedCommand { get; private set; }
        public RelayCommand OKCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        public Action FinishInteraction { get; set; }

        /// <summary>
        /// The setter casts its value, so any INotification that is not an ICallBackNotification
        /// throws InvalidCastException.
        /// </summary>
        private ICallBackNotification _notification;
        public INotification Notification
        {
            get { return _notification; }
            set
            {
                SetProperty(ref _notification, (ICallBackNotification)value);
            }
        }

        #endregion

        #region 构造方法
        public int TestIndex = 0;
        /// <summary>
        /// Subscriptions are made here, once per instance; the actual loading waits for
        /// LoadedAction or the "SetChatAddressLoaded" message.
        /// </summary>
        public ChatAddressViewModel()
        {
            InitAggs();
            InitCommand();

            MessageReceiver.MessageReceive(this, "SetChatAddressLoaded", async (Arg) =>
            {
                await InitData().ExecuteRequestAsync(this, () => { });

                // GetMemoryLibs blocks on the proxy's Result, so it runs on a pool thread to keep
                // the calling thread free.
                await Task.Run(() => GetMemoryLibs());
            });
        }
        #endregion

        #region 加载数据

        /// <summary>
        /// Fills the memory-library combo. An empty list leaves MemoryCBModels as it was, and the
        /// first library starts out checked. Ids are cast from long to int.
        /// </summary>
        private void GetMemoryLibs()
        {
            List<MemoryLib> list = ClientManager.Proxy.GetMemoryLibsAsync().Result;
            if (list.Count > 0)
            {
                List<MenuInfoVModel> menus = list.Select(memory => new MenuInfoVModel()
                {
                    Name = memory.Name,
                    IsChecked = false,
                    ID = (int)memory.Id
                }).ToList();

                menus[0].IsChecked = true;

                MemoryCBModels = new CBViewModel(menus, "Combo");
            }
        }

        /// <summary>
        /// 添加到私有库
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private async Task AddNewToMemoryLib(long id)
        {
            // Enum.Parse reads the current menu headers as LanguageType member names; a header
            // that names no member throws ArgumentException before the proxy is called.
            await ClientManager.Proxy.AddOrUpdateMemoryItemAsync(id, (LanguageType)Enum.Parse(typeof(LanguageType), SourceInfo.Header), (LanguageType)Enum.Parse(typeof(LanguageType), TargetInfo.Header), PreTransText, TransedText);
        }

        /// <summary>
        /// Blocks until the save finishes, then rebuilds the menus whether it succeeded or not, so
        /// they show what the service holds. InitFlagInfo is not awaited, so the "UpdateFlags"
        /// notice can go out before the rebuild ends.
        /// </summary>
        private void UpdateFlags()
        {
            bool result = LocalClientService.SaveUserFlags(currentFlags).Result;

            result.TrueAction(() => { InitFlagInfo(); })
                .FalseAction(() =>
                {
                    MessageBase.Info("Changed Failed !");
                    InitFlagInfo();
                });

            MessageBase.Notify("UpdateFlags", "");
        }

        private Task InitFlagInfo()
        {
            return Task.Run(() =>
            {
                // Runs on a pool thread, so these assignments raise PropertyChanged off the UI
                // thread. The false list becomes the left (source) menu and the true list the
                // right (target) menu.
                LeftMenuLists = new ObservableCollection<MenuInfoVModel>(LocalClientService.GetFlagMenuInfo(false).Select(T => MenuInfoMapper.MapEntityToVModel(T)).ToList());
                RightMenuLists = new ObservableCollection<MenuInfoVModel>(LocalClientService.GetFlagMenuInfo(true).Select(T => MenuInfoMapper.MapEntityToVModel(T)).ToList());

                (RightMenuLists.Count != 0).TrueAction(() =>
                {
                    // 初始化下拉框信息
                    SourceInfo = LeftMenuLists[0].Items.FirstOrDefault(T => T.IsChecked);
                    TargetInfo = RightMenuLists[0].Items.FirstOrDefault(T => T.IsChecked);

                    // The left items get source behaviour and the right items get target
                    // behaviour; InitMenuCommand's isSource flag makes the split.
                    InitMenuCommand(LeftMenuLists[0].Items.ToList());
                    InitMenuCommand(RightMenuLists[0].Items.ToList(), false);
                });
            });
        }

        /// <summary>
        /// Gives each menu item a command that changes the source or target language. The command
        /// receives the clicked item as its parameter and always ends in UpdateFlags.
        /// </summary>
        private void InitMenuCommand(List<MenuInfoVModel> items, bool isSource = true)
        {
            items.ForEach(t => t.ActionCommand = new RelayCommand(obj =>
            {
                MenuInfoVModel item = obj as MenuInfoVModel;
                // Picking a language that is already the source or the target swaps the two. For
                // example, with source "en" and target "zh", clicking "zh" in either menu saves
                // source "zh" and target "en".
                if (item.Header == SourceInfo.Header || item.Header == TargetInfo.Header)
                {
                    currentFlags = CacheService.Current.Flags.Select(t0 => FlagInfoMapper.MapVmodelToEntity(t0)).ToList();
                    FlagInfo target = currentFlags.FirstOrDefault(T => T.IsSourceLang);
                    FlagInfo target1 = currentFlags.FirstOrDefault(T => T.IsTargetLang);

                    target.IsTargetLang = target1.IsSourceLang = true;
                    target.IsSourceLang = target1.IsTargetLang = false;

                    UpdateFlags();
                    return;
                }

                // Otherwise, the clicked language replaces the current source (left menu) or the
                // current target (right menu). It is looked up by LangCode equal to the item's
                // Header.
                isSource.TrueAction(() =>
                {
                    currentFlags = CacheService.Current.Flags.Select(t0 => FlagInfoMapper.MapVmodelToEntity(t0)).ToList();

                    FlagInfo target = currentFlags.FirstOrDefault(T => T.IsSourceLang);

                    FlagInfo br = currentFlags.FirstOrDefault(T => T.LangCode == item.Header);
                    // This return leaves only the lambda, so the UpdateFlags call below still runs
                    // and saves the flags unchanged when no flag matches.
                    if (br == null)
                        return;

                    br.Action(TT =>
                    {
                        target.IsSourceLang = false;
                        currentFlags.FirstOrDefault(T => T.LangCode == item.Header).IsSourceLang = true;
                    });
                })
                .FalseAction(() =>
                {
                    currentFlags = CacheService.Current.Flags.Select(t0 => FlagInfoMapper.MapVmodelToEntity(t0)).ToList();

                    FlagInfo target = currentFlags.FirstOrDefault(t0 => t0.IsTargetLang);

                    FlagInfo br = currentFlags.FirstOrDefault(T => T.LangCode == item.Header);
                    if (br == null)
                        return;

                    br.Action(TT =>
                    {
                        target.IsTargetLang = false;
                        currentFlags.FirstOrDefault(T => T.LangCode == item.Header).IsTargetLang = true;
                    });
                });

                UpdateFlags();
            }));
        }

        /// <summary>
        /// A load first rebuilds the language menus, and only after that fetches URLs. The first
        /// load creates the shared client; later loads reuse it and refresh the URLs.
        /// </summary>
        public override async void LoadedAction()
        {
            base.LoadedAction();

            IsLoaded = false;

            CantRefrensh = false;

            Counter = 10;

            await UpdateLang();

            if (WebAppClient == null)
            {
                // A failure shows a message and is then rethrown; because this method is async
                // void, the exception is not returned to any caller.
                await InitWebRequest().ExecuteRequestHandleAsync(this, Exception => { MessageBase.Info("获取Url时通信异常！请重试！"); throw Exception; });

                IsLoaded = true;
            }
            else
            {
                // Set before GetUrls so that this call counts as a refresh and sets CantRefrensh.
                IsLoaded = true;

                await GetUrls();
            }
        }

        /// <summary>
        /// The base address comes from the "ChatAddress" app setting. The login uses the cached
        /// user's name in lower case and their password. Because this runs before LoadedAction sets
        /// IsLoaded, the GetUrls inside takes the first-load branch.
        /// </summary>
        public Task InitWebRequest()
        {
            string address = ConfigurationManager.AppSettings["ChatAddress"];
            return Task.Run(async () =>
            {
                WebAppClient = new WebAppClient(address, CacheService.Current.User.UserName.ToLower(), CacheService.Current.User.Password);

                await GetUrls();
            });
        }

        /// <summary>
        /// The two branches differ only in that a refresh sets CantRefrensh first; both show the
        /// same message on failure and rethrow.
        /// </summary>
        public async Task GetUrls()
        {
            if (!IsLoaded)
            {
                await UpdateUrls().ExecuteRequestHandleAsync(this, Exception => { MessageBase.Info("获取Url时通信异常！请重试！"); throw Exception; });
            }
            else
            {
                CantRefrensh = true;
                await UpdateUrls().ExecuteRequestHandleAsync(this, Exception => { MessageBase.Info("获取Url时通信异常！请重试！"); throw Exception; });
            }
        }

        /// <summary>
        /// Dereferences the cached source and target flags, so it throws NullReferenceException
        /// unless one flag is marked as source and one as target. It also throws if the shared
        /// client has not been created yet.
        /// </summary>
        private async Task UpdateUrls()
        {
            string source = CacheService.Current.Flags.FirstOrDefault(T => T.IsSourceLang).LangCode.ToString();

            string target = CacheService.Current.Flags.FirstOrDefault(T => T.IsTargetLang).LangCode.ToString();

            if (WebAppClient == null)
            {
                throw new Exception("通信异常！");
            }

            string result = await WebAppClient.CreateChatUrlAsync();

            // One created URL fills both fields, so they hold the same value.
            MyUrl = YourUrl = result;
        }

        /// <summary>
        /// Resets both flag models and then rebuilds the menus; callers await this before fetching
        /// URLs.
        /// </summary>
        public async Task UpdateLang()
        {
            TargetFlag = new LanguageModelVModel();

            SourceFlag = new LanguageModelVModel();

            await InitFlagInfo();
        }

        #endregion


        #region 系统方法

        private void InitAggs()
        {
            // Ignored until the base class reports IsLoadedReady. After that, each "UpdateLang"
            // message rebuilds the menus and then refetches the URLs, in that order.
            MessageReceiver.MessageReceive(this, "UpdateLang", async (Arg) =>
            {
                if (IsLoadedReady)
                {
                    await UpdateLang();
                    await GetUrls();
                }
            });
        }

        /// <summary>
        /// Runs the base class's loading on a pool thread, without this class's menu and URL steps.
        /// </summary>
        private Task InitData()
        {
            return Task.Run(() =>
            {
                // 刷新数据
                base.LoadedAction();
            });
        }
        #endregion

        #region 命令

        private void InitCommand()
        {
            // Marks the dialog as confirmed, then closes it through the callback Prism supplied.
            OKCommand = new RelayCommand(() =>
            {
                ((IConfirmation)_notification).Confirmed = true;
                FinishInteraction?.Invoke();
            }, () => true);

            CancelCommand = new RelayCommand(() =>
            {
                // Cancelling also clears CallBackItems, so the caller gets no items back.
                _notification.CallBackItems = null;
                ((IConfirmation)_notification).Confirmed = false;

                FinishInteraction?.Invoke();
            });

            OpenMyUrlCommand = new RelayCommand(() =>
            {
                // Hands MyUrl to the operating system to open; an empty MyUrl fails here.
                System.Diagnostics.Process.Start(MyUrl);
            });

            CopyYourUrlCommand = new RelayCommand(obj =>
            {
                // Copies the command parameter's text, not the YourUrl property.
                System.Windows.Clipboard.SetDataObject(obj.ToString());
            });

            ClearCommand = new RelayCommand(() =>
            {
                PreTransText = null;
            });

            // With no library chosen, the user is asked whether to create one, and on confirm the
            // app is told to show the memory file view. Both texts must hold non-whitespace
            // characters before anything is saved.
            SaveMemoryCommand = new RelayCommand(async () =>
            {
                if (MemoryCBModel == null)
                {
                    MessageBase.Confirm("是否新建私有云库？", () => { MessageBase.Notify("ToMemoryFileView", ""); });
                    return;
                }

                if (string.IsNullOrWhiteSpace(PreTransText) || string.IsNullOrWhiteSpace(TransedText))
                {
                    MessageBase.Info("内容不合理！");
                    return;
                }

                await AddNewToMemoryLib(MemoryCBModel.ID);
                MessageBase.Info("添加到私有云库 " + MemoryCBModel.Name + " 成功！");
                // Tells other views that the memory libraries have changed.
                MessageBase.Notify("UpdateMemoryLibs", "");
            });

            UpdateDoubleLangCommand = new RelayCommand(() =>
            {
            });

            // Flips between showing only the translation and showing both texts; the parameter is
            // ignored.
            ToggleCommand = new RelayCommand((obj) =>
            {
                IsOnlyTransedText = !IsOnlyTransedText;
            });

            ChangeFlagCommand = new RelayCommand(() =>
            {
                // Swaps source and target using the same copy-and-save path as the menu items, but
                // only when both a source flag and a target flag exist; otherwise nothing is
                // saved.
                currentFlags = CacheService.Current.Flags.Select(t => FlagInfoMapper.MapVmodelToEntity(t)).ToList();
                FlagInfo currentSource = currentFlags.FirstOrDefault(t => t.IsSourceLang);
                FlagInfo currentTarget = currentFlags.FirstOrDefault(t => t.IsTargetLang);

                (currentSource != null && currentTarget != null).TrueAction(() =>
                {
                    currentSource.IsTargetLang = true;
                    currentSource.IsSourceLang = false;
                    currentTarget.IsTargetLang = false;
                    currentTarget.IsSourceLang = true;

                    UpdateFlags();
                });
            });

            TransCommand = new RelayCommand(() =>
            {
            });
        }
        #endregion
    }
}
