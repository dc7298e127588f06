/*
 * Backs a chat and translation window. The constructor builds the commands and, blocking on a
 * service call, loads the memory libraries into a combo model. LoadedAction rebuilds the source
 * and target language menus through UpdateLang. It then creates the static WebAppClient only if
 * none exists yet, and fetches a chat URL into MyUrl and YourUrl. Language clicks and the swap
 * command rewrite the source and target roles in the shared currentFlags list, and UpdateFlags
 * saves that list, rebuilds the menus and sends an "UpdateFlags" notification.
 */
using Client.Common;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.EntityModels.Menu;
using Client.MapModels;
using Client.Service.WcfService;
using ChatUrlClient;
using Core.ClientService.Model;
using Core.Model;
using Lib.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Client.Common.Base;
using Client.EntityModels.Login;
using System.Windows.Controls;
using Client.Service.StaticService;
using Core.ClientService.Client;

namespace Client.Modules.Components.ViewModels
{
    public class ChatWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so every instance shares one client; it is created on the first LoadedAction
        /// that finds it null, and later loads reuse it without reading the configured address or
        /// credentials again.
        /// </summary>
        private static WebAppClient WebAppClient;
        #region Properties
        /// <summary>
        /// Set by InitFlagInfo to the checked item of the first left menu entry; its Header is
        /// compared with clicked items and parsed as a LanguageType name when saving to a library.
        /// </summary>
        public MenuInfoVModel SourceInfo
        {
            get { return _sourceInfo; }
            set
            {
                _sourceInfo = value;
                RaisePropertyChanged("SourceInfo");
            }
        }

        /// <summary>
        /// Set by InitFlagInfo from the first right menu entry, the same way as SourceInfo.
        /// </summary>
        public MenuInfoVModel TargetInfo
        {
            get { return _targetInfo; }
            set
            {
                _targetInfo = value;
                RaisePropertyChanged("TargetInfo");
            }
        }

        public ObservableCollection<MenuInfoVModel> LeftMenuLists
        {
            get { return _leftMenuLists; }
            set
            {
                _leftMenuLists = value;
                RaisePropertyChanged("LeftMenuLists");
            }
        }

        public ObservableCollection<MenuInfoVModel> RightMenuLists
        {
            get { return _rightMenuLists; }
            set
            {
                _rightMenuLists = value;
                RaisePropertyChanged("RightMenuLists");
            }
        }

        public string TestText
        {
            get { return _TestText; }
            set { SetProperty(ref _TestText, value); }
        }

        public string CurrentUrl
        {
            get { return _CurrentUrl; }
            set { SetProperty(ref _CurrentUrl, value); }
        }

        public string MyUrl
        {
            get { return _MyUrl; }
            set { SetProperty(ref _MyUrl, value); }
        }

        public string YourUrl
        {
            get { return _YourUrl; }
            set { SetProperty(ref _YourUrl, value); }
        }

        public ObservableCollection<LanguageModelVModel> FlagLists
        {
            get { return _flagLists; }
            set
            {
                _flagLists = value;
                RaisePropertyChanged("FlagLists");
            }
        }

        public LanguageModelVModel SourceFlag
        {
            get { return _flagsource; }
            set
            {
                _flagsource = value;
                RaisePropertyChanged("SourceFlag");
            }
        }

        public LanguageModelVModel TargetFlag
        {
            get { return _flagtarget; }
            set
            {
                _flagtarget = value;
                RaisePropertyChanged("TargetFlag");
            }
        }

        public string PreTransText
        {
            get { return _PreTransText; }
            set
            {
                _PreTransText = value;
                RaisePropertyChanged("PreTransText");
            }
        }

        public string TransedText
        {
            get { return _TransedText; }
            set
            {
                _TransedText = value;
                RaisePropertyChanged("TransedText");
            }
        }

        public bool IsDoubleLang
        {
            get { return _IsDoubleLang; }
            set
            {
                _IsDoubleLang = value;
                RaisePropertyChanged("IsDoubleLang");
            }
        }

        public bool IsOnlyTransedText
        {
            get { return _IsOnlyTransedText; }
            set
            {
                _IsOnlyTransedText = value;
                RaisePropertyChanged("IsOnlyTransedText");
            }
        }

        /// <summary>
        /// The library that SaveMemoryCommand writes to, using its ID and Name; while it is null,
        /// saving only offers to create a library.
        /// </summary>
        public MenuInfoVModel MemoryCBModel
        {
            get { return _memoryCBModel; }
            set
            {
                _memoryCBModel = value;
                RaisePropertyChanged("MemoryCBModel");
            }
        }

        public int Counter
        {
            get { return _Counter; }
            set
            {
                _Counter = value;
                RaisePropertyChanged("Counter");
            }
        }

        /// <summary>
        /// Set false at the start of every LoadedAction and true when GetUrls takes its wrapped
        /// path; nothing else in this class resets it.
        /// </summary>
        public bool CantRefrensh
        {
            get { return _CantRefrensh; }
            set
            {
                _CantRefrensh = value;
                RaisePropertyChanged("CantRefrensh");
            }
        }

        /// <summary>
        /// Built by GetMemoryLibs from the service's library list; left unset when the list is
        /// empty.
        /// </summary>
        public Controls.Controls.CBViewModel MemoryCBModels
        {
            get
            {
                return _MemoryCBModel;
            }
            set
            {
                _MemoryCBModel = value;
                RaisePropertyChanged("MemoryCBModels");
            }
        }

        public RelayCommand SaveMemoryCommand { get; set; }
        public RelayCommand TransCommand { get; set; }
        public RelayCommand ClearCommand { get; set; }
        public RelayCommand ChangeFlagCommand { get; set; }
        public RelayCommand UpdateDoubleLangCommand { get; set; }
        public RelayCommand CopyYourUrlCommand { get; set; }
        public RelayCommand OpenMyUrlCommand { get; set; }
        public RelayCommand ToggleCommand { get; set; }


        private MenuInfoVModel _sourceInfo, _targetInfo, _memoryCBModel;
        private ObservableCollection<MenuInfoVModel> _leftMenuLists;
        private ObservableCollection<MenuInfoVModel> _rightMenuLists;
        private string _TestText;
        private string _CurrentUrl, _MyUrl, _YourUrl;
        private ObservableCollection<LanguageModelVModel> _flagLists;
        private LanguageModelVModel _flagsource, _flagtarget;
        private string _PreTransText;
        private string _TransedText;
        private bool _IsDoubleLang;
        private bool _IsOnlyTransedText;
        /// <summary>
        /// Reads the flag menus and saves the user's flag choices for InitFlagInfo and UpdateFlags.
        /// </summary>
        public LocalClientService LocalClientService = new LocalClientService();
        private int _Counter;
        private bool _CantRefrensh;
        private Controls.Controls.CBViewModel _MemoryCBModel;
        public int TestIndex;
        #endregion

        /// <summary>
        /// Commands are built before the libraries load; GetMemoryLibs waits on the proxy
        /// synchronously, so construction does not finish until that call returns.
        /// </summary>
        public ChatWindowViewModel()
        {
            InitCommand();
            GetMemoryLibs();
        }

        private void GetMemoryLibs()
        {
            // Result blocks until the async proxy call completes; an empty list returns early and
            // leaves MemoryCBModels null.
            var libs = ClientManager.Proxy.GetMemoryLibsAsync().Result;
            if (libs.Count == 0) return;

            var menulst = libs.Select(memory => new MenuInfoVModel()
            {
                Name = memory.Name,
                IsChecked = false,
                ID = (int)memory.Id
            }).ToList();
            // The count check above guarantees an element here; e.g. libraries Id 7 and Id 9 give
            // two items, and only the first starts checked.
            menulst[0].IsChecked = true;
            MemoryCBModels = new Controls.Controls.CBViewModel(menulst, "Combo");
        }

        /// <summary>
        /// Enum.Parse needs each Header to be exactly a LanguageType member name (case-sensitive)
        /// and throws ArgumentException otherwise; the pair PreTransText/TransedText is stored
        /// under library id.
        /// </summary>
        private async Task AddNewToMemoryLib(long id)
        {
            await ClientManager.Proxy.AddOrUpdateMemoryItemAsync
                (id, (LanguageType)Enum.Parse
                (typeof(LanguageType), SourceInfo.Header),
                (LanguageType)Enum.Parse(typeof(LanguageType), TargetInfo.Header),
                PreTransText, TransedText);
        }

        private void InitCommand()
        {
            OpenMyUrlCommand = new RelayCommand(() => { Process.Start(MyUrl); });
            CopyYourUrlCommand = new RelayCommand(obj =>
            {
                // Copies the command parameter's ToString text, so the view decides what is
                // passed, typically a URL.
                Clipboard.SetDataObject(obj.ToString());
            });
            ClearCommand = new RelayCommand(() =>
            {
                // Only the source text is cleared; TransedText keeps its value.
                PreTransText = null;
            });
            SaveMemoryCommand = new RelayCommand(async () =>
            {
                // With no library selected, the user is asked to confirm; confirming sends
                // "ToMemoryFileView", and either way the method returns without saving.
                if (MemoryCBModel == null)
                {
                    MessageBase.Confirm("是否新建私有云库？", () =>
                    {
                        MessageBase.Notify("ToMemoryFileView", "");
                        return;
                    }, null, true);
                    return;
                }
                // Both the source and the translated text must contain non-whitespace characters
                // before anything is stored.
                if (string.IsNullOrWhiteSpace(PreTransText) || string.IsNullOrWhiteSpace(TransedText))
                {
                    MessageBase.Info("内容不合理！");
                    return;
                }
                // The success message and the "UpdateMemoryLibs" notification come only after the
                // save call has completed.
                await AddNewToMemoryLib(MemoryCBModel.ID);
                MessageBase.Info("添加到私有云库 " + MemoryCBModel.Name + " 成功！");
                MessageBase.Notify("UpdateMemoryLibs", "");
            });
            UpdateDoubleLangCommand = new RelayCommand(() =>
            {
            });

            ToggleCommand = new RelayCommand(obj =>
            {
                IsOnlyTransedText = !IsOnlyTransedText;
            });

            ChangeFlagCommand = new RelayCommand(() =>
            {
                // Maps the cached flags into FlagInfo entities held in currentFlags; UpdateFlags
                // saves that list.
                currentFlags = CacheService.Current.Flags.Select
                (t => { return FlagInfoMapper.MapVmodelToEntity(t); }).ToList();

                var source = currentFlags.FirstOrDefault(t => t.IsSourceLang);
                var target = currentFlags.FirstOrDefault(t => t.IsTargetLang);
                // Swaps only when both roles are present; e.g. source en and target zh become
                // source zh and target en.
                CodeExtessions.TrueAction(source != null && target != null, () =>
                    {
                        source.IsTargetLang = true;
                        source.IsSourceLang = false;
                        target.IsTargetLang = false;
                        target.IsSourceLang = true;
                        UpdateFlags();
                    });
            });
        }

        private void UpdateFlags()
        {
            // Blocks on the save; on success or failure the menus are rebuilt, a failure first
            // shows a message, and then "UpdateFlags" is sent.
            bool IsSuccessed = LocalClientService.SaveUserFlags(currentFlags).Result;
            // InitFlagInfo returns a Task that is not awaited here, so the notification below can
            // be sent before the menus finish rebuilding.
            IsSuccessed.TrueAction(() => { InitFlagInfo(); }).FalseAction(() =>
            {
                MessageBase.Info("Changed Failed !");
                InitFlagInfo();
            });
            MessageBase.Notify("UpdateFlags", "");
        }

        /// <summary>
        /// Shared working list between the flag commands and UpdateFlags; each handler refills it
        /// from the cache before changing roles.
        /// </summary>
        private List<FlagInfo> currentFlags { get; set; }

        private Task InitFlagInfo()
        {
            // Runs on a thread-pool thread, so these property setters raise their change
            // notifications from that thread.
            return Task.Run(() =>
            {
                // Left menus come from GetFlagMenuInfo(false) and right menus from
                // GetFlagMenuInfo(true).
                LeftMenuLists = new ObservableCollection<MenuInfoVModel>(LocalClientService.GetFlagMenuInfo(false)
                    .Select(T => { return MenuInfoMapper.MapEntityToVModel(T); }).ToList());
                RightMenuLists = new ObservableCollection<MenuInfoVModel>(LocalClientService.GetFlagMenuInfo(true)
                    .Select(T => { return MenuInfoMapper.MapEntityToVModel(T); }).ToList());

                // Only the right list's count is checked, yet both lists are indexed at 0; each
                // first entry's Items hold the languages, and FirstOrDefault gives null when none
                // is checked.
                CodeExtessions.TrueAction(RightMenuLists.Count != 0, () =>
                {
                    SourceInfo = LeftMenuLists[0].Items.FirstOrDefault(T => T.IsChecked);
                    TargetInfo = RightMenuLists[0].Items.FirstOrDefault(T => T.IsChecked);
                    // Every rebuild creates new menu items, so their commands must be attached
                    // again each time.
                    InitMenuCommand(LeftMenuLists[0].Items.ToList());
                    InitMenuCommand(RightMenuLists[0].Items.ToList(), false);
                });
            });
        }

        /// <summary>
        /// isSource chooses whether a click changes the source role (left menu) or the target role
        /// (right menu).
        /// </summary>
        private void InitMenuCommand(List<MenuInfoVModel> items, bool isSource = true)
        {
            items.ForEach(t =>
            {
                t.ActionCommand = new RelayCommand(obj =>
                {
                    var item = obj as MenuInfoVModel;
                    // Clicking the current source or target language in either menu swaps the two
                    // roles instead of assigning; e.g. with source en and target zh, clicking zh
                    // or en gives source zh and target en.
                    if (item.Header == SourceInfo.Header || item.Header == TargetInfo.Header)
                    {
                        currentFlags = CacheService.Current.Flags.Select
                          (t0 => { return FlagInfoMapper.MapVmodelToEntity(t0); }).ToList();

                        var source = currentFlags.FirstOrDefault(T => T.IsSourceLang);
                        var target = currentFlags.FirstOrDefault(T => T.IsTargetLang);
                        source.IsTargetLang = target.IsSourceLang = true;
                        source.IsSourceLang = target.IsTargetLang = false;
                        UpdateFlags();
                        return;
                    }
                    // Otherwise the old holder of the role loses it and the flag whose LangCode
                    // equals the clicked Header gains it.
                    CodeExtessions.TrueAction(isSource, () =>
                    {
                        currentFlags = CacheService.Current.Flags.Select
                          (t0 => { return FlagInfoMapper.MapVmodelToEntity(t0); }).ToList();

                        var target = currentFlags.FirstOrDefault(T => T.IsSourceLang);
                        var changeTaeget = currentFlags.FirstOrDefault(T => T.LangCode == item.Header);
                        // This return leaves only the inner lambda, so UpdateFlags below still
                        // runs and saves the unchanged list.
                        if (changeTaeget == null) return;
                        changeTaeget.Action(() =>
                        {
                            target.IsSourceLang = false;
                            currentFlags.FirstOrDefault(T => T.LangCode == item.Header).IsSourceLang = true;
                        });
                    })
                    .FalseAction(() =>
                    {
                        currentFlags = CacheService.Current.Flags.Select
                          (t0 => { return FlagInfoMapper.MapVmodelToEntity(t0); }).ToList();

                        var target = currentFlags.FirstOrDefault(T => T.IsTargetLang);
                        var changeTaeget = currentFlags.FirstOrDefault(T => T.LangCode == item.Header);
                        if (changeTaeget == null) return;
                        changeTaeget.Action(() =>
                        {
                            target.IsTargetLang = false;
                            currentFlags.FirstOrDefault(T => T.LangCode == item.Header).IsTargetLang = true;
                        });
                    });
                    // Runs for both the source and the target branch, saving currentFlags and
                    // rebuilding the menus.
                    UpdateFlags();
                });
            });
        }

        /// <summary>
        /// Stays false until the first client setup finishes; GetUrls uses it to choose between a
        /// direct call and the ExecuteAction wrapper.
        /// </summary>
        private bool IsLoaded { get; set; }

        #region Url更新

        /// <summary>
        /// async void override. Each load resets the refresh flags, sets Counter to 10 and awaits
        /// the menu rebuild before InitAggs and the base call, so the flags are in place before any
        /// URL is requested.
        /// </summary>
        public override async void LoadedAction()
        {
            IsLoaded = false;
            CantRefrensh = false;
            Counter = 10;

            await UpdateLang();
            InitAggs();
            base.LoadedAction();

            if (WebAppClient == null)
            {
                // The address comes from the ChatAddress app setting; the cached user name is
                // lower-cased and sent with the cached password.
                string chatAddress = ConfigurationManager.AppSettings["ChatAddress"];
                this.ExecuteAction(async () =>
                {
                    WebAppClient = new WebAppClient(chatAddress, CacheService.Current.User.UserName.ToLower(), CacheService.Current.User.Password);
                    // IsLoaded is still false at this point, so GetUrls calls UpdateUrls directly
                    // rather than nesting a second ExecuteAction.
                    await GetUrls();
                }, () =>
                {
                    // This callback marks setup as finished; communication errors are logged and
                    // the user is asked to retry.
                    IsLoaded = true;
                }, e =>
                {
                    Lib.Log.Log.Error("", e);
                    MessageBase.Info("获取Url时通信异常！请重试！");
                },
                   true);
            }
            else
            {
                // Set before GetUrls, so on reloads the URL fetch goes through the wrapped branch,
                // which also sets CantRefrensh.
                IsLoaded = true;
                await GetUrls();
            }
        }

        /// <summary>
        /// Before setup completes, UpdateUrls is awaited directly; afterwards it runs inside
        /// ExecuteAction, which logs failures and shows a retry message.
        /// </summary>
        public async Task GetUrls()
        {
            if (!IsLoaded) await UpdateUrls();
            else
            {
                CantRefrensh = true;
                this.ExecuteAction(async () =>
                {
                    await UpdateUrls();
                }, null, e =>
                {
                    Lib.Log.Log.Error("", e);
                    MessageBase.Info("获取Url时通信异常！请重试！");
                },
                true);
            }
        }

        private async Task UpdateUrls()
        {
            // The cached flags must include a flag marked as source and one marked as target;
            // otherwise FirstOrDefault returns null and reading LangCode throws.
            string sourceCode = CacheService.Current.Flags.FirstOrDefault(T => T.IsSourceLang).LangCode.ToString();
            string targetCode = CacheService.Current.Flags.FirstOrDefault(T => T.IsTargetLang).LangCode.ToString();
            string url = await WebAppClient.CreateChatUrlAsync();
            // Both URLs get the same single value returned by CreateChatUrlAsync.
            MyUrl = YourUrl = url;
        }

        /// <summary>
        /// Resets both flag models to new empty instances and then waits for InitFlagInfo to
        /// rebuild the menus and the current selections.
        /// </summary>
        public async Task UpdateLang()
        {
            TargetFlag = new LanguageModelVModel();
            SourceFlag = new LanguageModelVModel();
            await InitFlagInfo();
        }

        #endregion

    }
}
