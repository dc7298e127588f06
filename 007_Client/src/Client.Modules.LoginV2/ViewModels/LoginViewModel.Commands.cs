/*
 * Holds the login view model's bindable UI state and the commands that act on it. InitCommand
 * builds every RelayCommand as a lambda over state shared across the partial class (UserInfo,
 * UserConfig, FlagLists, the menu and grid models), so each command property stays null until it
 * runs. Most boolean properties store their field and raise PropertyChanged on every assignment.
 * The menu properties instead feed a computed IsShowMenu that depends on hover and drag state. The
 * language commands keep one source flag and one target flag in FlagLists, save them with
 * SaveFlags, and HandleLRFlag copies them into LeftFlag and RightFlag.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.Controls;
using Client.Controls.Base;
using Client.Controls.Themes;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Core.Model;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using StaticService = Client.Service.StaticService;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
        #region Properties
        public RelayCommand ShowMemoryFileCommand
        {
            get; set;
        }

        public RelayCommand ShowSelectLangCommand
        {
            get; set;
        }

        public RelayCommand ShowSettingCommand
        {
            get; set;
        }

        public RelayCommand LoginCommand { get; set; }

        public RelayCommand ShowModifyPassCommand { get; set; }

        public RelayCommand ShowChatAddressCommand { get; set; }

        public RelayCommand CheckUserNameCommand { get; set; }

        public RelayCommand EnterLoginCommand
        {
            get; set;
        }

        public RelayCommand ShowMemoriesAndFilesCommand { get; set; }

        public RelayCommand ShowThemeColorCommand
        {
            get; set;
        }

        public RelayCommand ShowDemoGuideCommand
        {
            get; set;
        }

        public RelayCommand RemenberCommand
        {
            get; set;
        }

        /// <summary>
        /// The backing field is kept outside this auto-property pattern so that replacing the
        /// command (as InitCommand does) raises PropertyChanged and the view rebinds to the new
        /// instance.
        /// </summary>
        public ICommand EndCommand
        {
            get { return _endCommand; }
            set
            {
                _endCommand = value;
                RaisePropertyChanged(nameof(EndCommand));
            }
        }

        public ICommand LeftEndCommand
        {
            get { return _LeftEndCommand; }
            set
            {
                _LeftEndCommand = value;
                RaisePropertyChanged(nameof(LeftEndCommand));
            }
        }

        public ICommand RightEndCommand
        {
            get { return _RightEndCommand; }
            set
            {
                _RightEndCommand = value;
                RaisePropertyChanged(nameof(RightEndCommand));
            }
        }

        public RelayCommand ChangeTranslateModeCommand { get; set; }

        public RelayCommand OpenSplitFileCommand { get; set; }

        public RelayCommand ToWebCommand { get; set; }

        public RelayCommand ChangeLeftLangCommand { get; set; }

        public RelayCommand ChangeRightLangCommand { get; set; }

        public RelayCommand ExChangeLangCommand { get; set; }

        public RelayCommand CheckCapsLockCommand { get; set; }

        /// <summary>
        /// As in most of the boolean properties here, the if only guards the store; PropertyChanged
        /// is raised on every set, even when the value is unchanged.
        /// </summary>
        public bool IsAddFirstMemory
        {
            get
            {
                return _IsAddFirstMemory;
            }
            set
            {
                if (_IsAddFirstMemory != value)
                {
                    _IsAddFirstMemory = value;
                }

                RaisePropertyChanged(nameof(IsAddFirstMemory));
            }
        }

        public bool IsToggleMenu
        {
            get
            {
                return _isToggleMenu;
            }
            set
            {
                if (_isToggleMenu != value)
                {
                    _isToggleMenu = value;
                }

                RaisePropertyChanged(nameof(IsToggleMenu));
            }
        }

        /// <summary>
        /// Every set also broadcasts "UpdateIsCorner" with the new value through
        /// MessageBase.NotifyObject, before the property notification, even when the value did not
        /// change.
        /// </summary>
        public bool IsCorner
        {
            get
            {
                return _isCorner;
            }
            set
            {
                _isCorner = value;
                MessageBase.NotifyObject("UpdateIsCorner", value);
                RaisePropertyChanged(nameof(IsCorner));
            }
        }

        public bool IsShowGuide
        {
            get
            {
                return _IsShowGuide;
            }
            set
            {
                if (_IsShowGuide != value)
                {
                    _IsShowGuide = value;
                }

                RaisePropertyChanged(nameof(IsShowGuide));
            }
        }

        public bool IsMenuDragStart
        {
            get
            {
                return _IsMenuDragStart;
            }
            set
            {
                if (_IsMenuDragStart != value)
                {
                    _IsMenuDragStart = value;
                }

                RaisePropertyChanged(nameof(IsMenuDragStart));
            }
        }

        /// <summary>
        /// Unlike its neighbours, this raises notifications only on a real change, and it also
        /// raises IsShowMenu because that getter reads IsMenuDragging.
        /// </summary>
        public bool IsMenuDragging
        {
            get
            {
                return _IsMenuDragging;
            }
            set
            {
                if (_IsMenuDragging != value)
                {
                    _IsMenuDragging = value;

                    RaisePropertyChanged(nameof(IsMenuDragging));
                    RaisePropertyChanged(nameof(IsShowMenu));
                }
            }
        }

        public bool IsMenuDragged
        {
            get
            {
                return _IsMenuDragged;
            }
            set
            {
                if (_IsMenuDragged != value)
                {
                    _IsMenuDragged = value;
                }

                RaisePropertyChanged(nameof(IsMenuDragged));
            }
        }

        /// <summary>
        /// Leaving the menu (false) also clears IsMenuDragging, which ends a drag when the pointer
        /// moves away. The change is traced to the console and also re-evaluates IsShowMenu.
        /// </summary>
        public bool IsOverOnMenu
        {
            get
            {
                return _IsOverOnMenu;
            }
            set
            {
                if (_IsOverOnMenu != value)
                {
                    _IsOverOnMenu = value;

                    if (!value)
                    {
                        IsMenuDragging = false;
                    }
                    Console.WriteLine("IsOverOnMenu->" + value.ToString());
                    RaisePropertyChanged(nameof(IsOverOnMenu));
                    RaisePropertyChanged(nameof(IsShowMenu));
                }
            }
        }

        /// <summary>
        /// When IsEnableOverMenu is set, the getter computes visibility and overwrites the field:
        /// the menu is shown only while hovered and not dragging. For example, IsOverOnMenu true
        /// and IsMenuDragging false gives true, but IsMenuDragging true gives false. In the hidden
        /// case both language panels collapse, which raises their own notifications from inside a
        /// getter. Otherwise the getter returns whatever the setter last stored.
        /// </summary>
        public bool IsShowMenu
        {
            get
            {
                if (IsEnableOverMenu)
                {
                    if (!(IsOverOnMenu && !IsMenuDragging))
                    {
                        IsExpandRight = false;
                        IsExpandLeft = false;
                    }
                    return _IsShowMenu = IsOverOnMenu && !IsMenuDragging;
                }
                else
                {

                    return _IsShowMenu;
                }
            }

            set
            {
                if (_IsShowMenu != value)
                {
                    _IsShowMenu = value;
                }

                RaisePropertyChanged(nameof(IsShowMenu));
            }
        }

        /// <summary>
        /// Each set also raises a change for IsExpandLang, so any binding to it re-reads after
        /// either side expands or collapses. IsExpandRight below does the same.
        /// </summary>
        public bool IsExpandLeft
        {
            get
            {
                return _IsExpandLeft;
            }
            set
            {
                if (_IsExpandLeft != value)
                {
                    _IsExpandLeft = value;
                }

                RaisePropertyChanged(nameof(IsExpandLeft));
                RaisePropertyChanged(nameof(IsExpandLang));
            }
        }

        public bool IsExpandRight
        {
            get
            {
                return _IsExpandRight;
            }
            set
            {
                if (_IsExpandRight != value)
                {
                    _IsExpandRight = value;
                }

                RaisePropertyChanged(nameof(IsExpandRight));
                RaisePropertyChanged(nameof(IsExpandLang));
            }
        }

        public bool ShowMenuOuter
        {
            get
            {
                return _showMenuOuter;
            }
            set
            {
                if (_showMenuOuter != value)
                {
                    _showMenuOuter = value;
                }

                RaisePropertyChanged(nameof(ShowMenuOuter));
            }
        }

        public bool ToPreLogin
        {
            get
            {
                return _ToPreLogin;
            }
            set
            {
                if (_ToPreLogin != value)
                {
                    _ToPreLogin = value;
                }

                RaisePropertyChanged(nameof(ToPreLogin));
            }
        }

        public bool IsStartLogoEnd
        {
            get
            {
                return _IsStartLogoEnd;
            }
            set
            {
                if (_IsStartLogoEnd != value)
                {
                    _IsStartLogoEnd = value;
                }

                RaisePropertyChanged(nameof(IsStartLogoEnd));
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// 更新用户配置
        /// </summary>
        private void UpdateUserCfg(dynamic Arg)
        {
            // Arg is dynamic, so TranslateFilePath is resolved at run time. The export path is
            // copied before the type check, so it stays applied even when the throw below follows.
            // Either accepted type is saved under the lower-cased user name; the view model form
            // is mapped to an entity first.
            if (UserConfig.ExportPath != Arg.TranslateFilePath)
            {
                UserConfig.ExportPath = Arg.TranslateFilePath;
            }
            if (Arg is Client.EntityModels.Login.UserConfiguration)
            {
                #region 数据处理
                LocalClientService.SetUserConfiguration(UserInfo.UserName.ToLower(), Arg as Client.EntityModels.Login.UserConfiguration);
                #endregion 数据处理
            }
            else if (Arg is UserConfigurationVModel)
            {
                #region 数据处理
                LocalClientService.SetUserConfiguration(UserInfo.UserName.ToLower(), UserConfigurationMapper.MapVmodelToEntity(Arg as UserConfigurationVModel));
                #endregion 数据处理
            }
            else
            {
                throw new Exception("UpdateUserConfigrations Type Error!");
            }
        }

        /// <summary>
        /// 更新所有的数据库配置
        /// </summary>
        private Action<object> UpdateUserConfigs()
        {
            // The lambda is async but exposed as Action<object>, so the invoker cannot await it
            // and regains control at the first await. Arguments that are not a UserConfig are
            // ignored.
            return async (Arg) =>
            {
                if (Arg is UserConfig)
                {
                    // The steps run in order: copy the remember-password flag, rebuild the
                    // UserConfig view model, then await the saves of user info, common config and
                    // per-user config one after another.
                    UserInfo.IsRememberPw = (Arg as UserConfig).IsRemembered;
                    UserConfig = UserConfigMapper.MapEntityToVModel(Arg as UserConfig);
                    await LocalClientService.UpdateUserInfo(UserInfoMapper.MapVmodelToEntity(UserInfo.Clone()));
                    await LocalClientService.SetCommonUserConfig(UserConfigMapper.MapVmodelToEntity(UserConfig));
                    await UpdateUserConfig(Arg as UserConfig);

                    // Finds the first menu tagged "doublelang" (null if there is none) and passes
                    // it to HandleDoubleLangMenus after the saves complete.
                    var DoubleMenu = Menus.FirstOrDefault(T => T.Tag.ToString() == "doublelang");

                    HandleDoubleLangMenus(DoubleMenu);
                }
            };
        }
        #endregion Methods

        #region InitCommand
        /// <summary>
        /// Assigns every command property; a binding read before this runs sees null.
        /// </summary>
        private void InitCommand()
        {
            ChangeTranslateModeCommand = new RelayCommand(() =>
            {
                // Looks up the current user's configuration by case-insensitive name. The mode
                // saved is the opposite of the cached one: exactmode becomes normalmode, and any
                // other mode becomes exactmode.
                var Usercfg = LocalClientService.GetUserConfiguration((Y, K) => Y.ToLower() == UserInfo.UserName.ToLower());
                #region 记忆切片状态
                var TranslateMemoryMode = StaticService.CacheService.Current.TranslateMode == StaticService.TranslateMode.exactmode ? StaticService.TranslateMode.normalmode : StaticService.TranslateMode.exactmode;
                LocalClientService.SaveTranslateMode(Usercfg, TranslateMemoryMode);
                #endregion 记忆切片状态
            });

            OpenSplitFileCommand = new RelayCommand(() =>
             {
                 // Clears the split-file notice first, then opens the file named by
                 // SplitTranslatedFileName.
                 ShowSplitTranslatedInfo = false;
                 LocalClientService.OpenTransletedFile(SplitTranslatedFileName);
             });

            ToWebCommand = new RelayCommand(() =>
            {
                // Reuses OpenTransletedFile to open the RegisterAddress value from the app
                // settings.
                LocalClientService.OpenTransletedFile(ConfigurationManager.AppSettings["RegisterAddress"]);
            });

            CheckCapsLockCommand = new RelayCommand(() =>
            {
                // Samples the Caps Lock toggle state at the moment of execution; it is not tracked
                // between calls.
                OpenCapsLock = Keyboard.IsKeyToggled(Key.CapsLock);
            });

            RemenberCommand = new RelayCommand(() =>
            {
                // Only flips the in-memory flag on UserInfo; nothing is saved here.
                UserInfo.IsRememberPw = !UserInfo.IsRememberPw;
            });

            ShowDemoGuideCommand = new RelayCommand(() =>
             {
                 // First() throws if FileDemoModels is empty. Raising ZIndex to 999 puts the first
                 // demo above its siblings before it is shown.
                 FileDemoModels.First().ZIndex = 999;
                 FileDemoModels.First().IsShow = true; ;
             });

            ShowThemeColorCommand = new RelayCommand(() =>
             {
                 // Opens the theme color dialog titled with the settings menu string; the confirm
                 // callback is empty, so nothing runs after it closes.
                 var CallTitle = LanguageManager.Lang.StringMenu_Settings;
                 CallThemeColorSettingsRequest.Raise(
                  new CallBackNotification
                  { Title = CallTitle },
                  r => r.Confirmed.TrueAction(() =>
                  {
                  }));
             });

            CheckUserNameCommand = new RelayCommand(() =>
            {
                // A null filter fetches every stored user configuration. Names are compared
                // lower-cased, so "Alice" followed by "ALICE" both become "alice", and the second
                // check skips the reload because it matches LastUserName.
                var UserCfgs = LocalClientService.GetAllUserConfigurations(null);

                var UserName = UserInfo.UserName.ToLower();
                //判断用户名是否在全局用户配置表中
                if (UserCfgs.Any(t => t.UserName.ToLower() == UserName))
                {
                    var Usercfg = UserCfgs.First(t => t.UserName.ToLower() == UserName);
                    // Theme, animation, UI language, image and adorner settings are re-applied
                    // only when the typed name differs from the last one checked, which avoids
                    // reloading on repeated checks.
                    if (UserName != LastUserName)
                    {
                        InitThemeStyles(UserName.ToLower());

                        InitAni(Usercfg.EffectType == Client.EntityModels.Login.EffectType.SpeedAni);

                        //切换界面语言
                        SetUILang(UserName);

                        LocalClientService.EnableIsImage(Usercfg.EnableTransImage);

                        StaticService.CacheService.Current.ImagePath = Usercfg.BigImagePath;

                        var IsForceProShowAdornerError = false;
                        // CheckExtend reads the "ShowAdorner" entry from ExtendInfo. If it reports
                        // an error through its out flag, the adorner is turned off instead of
                        // using the parsed value.
                        var IsShowAdorner = this.CheckExtend<bool>(Usercfg.ExtendInfo, "ShowAdorner", out IsForceProShowAdornerError);
                        if (IsForceProShowAdornerError)
                        {
                            StaticService.CacheService.Current.ShowAdorner = false;
                        }
                        else
                        {
                            StaticService.CacheService.Current.ShowAdorner = IsShowAdorner;
                        }
                        // The palette lives in application resources owned by the UI thread, so
                        // the update goes through Dispatcher.Invoke. It reads "paletteManager"
                        // from the first merged dictionary.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            (Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager).ImageOpacity = Usercfg.ImageOpacity;
                        });
                    }
                }
                else
                {
                    // An unknown name falls through to NoRemenberedUser. LastUserName is still
                    // updated below in both branches.
                    NoRemenberedUser();
                }
                LastUserName = UserInfo.UserName.ToLower();
            });

            EnterLoginCommand = new RelayCommand(() =>
            {
                // The Enter-key path calls LoginAction directly, without the ToBubbles step that
                // LoginCommand runs first.
                LoginAction();
            });

            ShowMemoriesAndFilesCommand = new RelayCommand((obj) =>
            {
                // The command parameter is passed through unchanged as the dialog's parameter.
                RaiseViewBase.ShowWithPara("ShowMemoriesAndFiles", LanguageManager.Lang.StringWindow_MyMemoriesAndFiles, obj
                    , r => r.Confirmed.TrueAction(() =>
                    {
                    }));
            });

            ShowChatAddressCommand = new RelayCommand(() =>
            {
                RaiseViewBase.Show("ShowChatAddress",
                    LanguageManager.Lang.StringWindow_GetChatAddress
                     , r => r.Confirmed.TrueAction(() =>
                     {
                     }));
            });

            ShowModifyPassCommand = new RelayCommand(() =>
            {
                RaiseViewBase.Show("ShowModifyPassword"
                    , LanguageManager.Lang.StringWindow_ModifyPassword
                    , r => r.Confirmed.TrueAction(() =>
                    {
                    }));
            });

            ShowSettingCommand = new RelayCommand(() =>
            {
                RaiseViewBase.Show("ShowSetting"
                    , LanguageManager.Lang.StringWindow_Settings
                    , r => r.Confirmed.TrueAction(() =>
                    {
                    }));
            });

            ShowSelectLangCommand = new RelayCommand(() =>
            {
                RaiseViewBase.Show("ShowSetLang"
                    , LanguageManager.Lang.StringWindow_SetLang
                    , r => r.Confirmed.TrueAction(() =>
                    {
                        // A null result keeps the current list. Otherwise the list is replaced by
                        // a new collection, and Cast throws if any returned item is not a
                        // FlagInfoVModel. HandleLRFlag then re-reads the left and right flags from
                        // the new list.
                        FlagLists = r.CallBackItems != null ? new ObservableCollection<FlagInfoVModel>((r.CallBackItems as IEnumerable<object>).Cast<FlagInfoVModel>().ToList()) : FlagLists;
                        HandleLRFlag();
                    }));
            });

            ExChangeLangCommand = new RelayCommand(async () =>
            {
                // Swaps the roles of the two flags. For example, English as source and French as
                // target become French as source and English as target. Both flags must exist,
                // since a null from FirstOrDefault makes the assignments throw.
                var LFlag = FlagLists.FirstOrDefault(T => T.IsSourceLang);
                var RFlag = FlagLists.FirstOrDefault(T => T.IsTargetLang);
                LFlag.IsTargetLang = RFlag.IsSourceLang = true;
                LFlag.IsSourceLang = RFlag.IsTargetLang = false;
                await SaveFlags();
            });

            ChangeLeftLangCommand = new RelayCommand(async (obj) =>
            {
                var flag = obj as FlagInfoVModel;
                var Lflag = FlagLists.FirstOrDefault(T => T.IsSourceLang);
                // Choosing the current target as the new source swaps the pair instead, so source
                // and target never end up on the same flag. After that, SaveFlags runs again here
                // and the left drop-down closes.
                if (flag.IsTargetLang)
                {
                    ExChangeLangCommand.Execute(null);
                }
                else
                {
                    Lflag.IsSourceLang = false;
                    flag.IsSourceLang = true;
                }
                await SaveFlags();
                IsExpandLeft = false;
            });

            ChangeRightLangCommand = new RelayCommand(async (obj) =>
             {
                 var flag = obj as FlagInfoVModel;
                 var Rflag = FlagLists.FirstOrDefault(T => T.IsTargetLang);
                 // Mirrors ChangeLeftLangCommand: choosing the current source as the new target
                 // swaps the pair; otherwise only the target mark moves.
                 if (flag.IsSourceLang)
                 {
                     ExChangeLangCommand.Execute(null);
                 }
                 else
                 {
                     Rflag.IsTargetLang = false;
                     flag.IsTargetLang = true;
                 }
                 await SaveFlags();
                 IsExpandRight = false;
             });

            EndCommand = new RelayCommand(() =>
            {
                // canEndCommand makes this one-shot. The first execution installs the grid and
                // input models and marks the logo as finished; later executions do nothing.
                if (canEndCommand)
                {
                    TopGridModel = new UITopGridModel();
                    LeftGridModel = new UILeftGridModel();
                    LoginInputModel = new LoginInputUIModel();
                    IsStartLogoEnd = true;
                    canEndCommand = false;
                }
            });

            LeftEndCommand = new RelayCommand(() =>
            {
                // Also one-shot through canLeftEndCommand: only the first call creates the right
                // grid model.
                if (canLeftEndCommand)
                {
                    RightGridModel = new UIRightGridModel();
                    canLeftEndCommand = false;
                }
            });

            RightEndCommand = new RelayCommand(() =>
            {
                // canRightEndCommand is not cleared here, so every execution while it is true
                // replaces both models with UINoneModel again.
                if (canRightEndCommand)
                {
                    TopGridModel = new UINoneModel();
                    LeftGridModel = new UINoneModel();
                }
            });

            //登录按钮
            LoginCommand = new RelayCommand(() =>
            {
                // ToBubbles runs before LoginAction on the button path only.
                ToBubbles();
                LoginAction();
            });
        }
        #endregion InitCommand

        #region Private

        private void HandleLRFlag()
        {
            // Either flag is null when no list entry carries that role. For the Ug and Bo domains
            // both flags are then dereferenced, so both must exist: their Index is set to -1 and
            // their checked image is swapped.
            LeftFlag = FlagLists.FirstOrDefault(T => T.IsSourceLang);
            RightFlag = FlagLists.FirstOrDefault(T => T.IsTargetLang);
            if (StaticService.CacheService.Current.DomainType == DomainType.Ug
                ||
                StaticService.CacheService.Current.DomainType == DomainType.Bo)
            {
                RightFlag.Index = LeftFlag.Index = -1;
                HandleSepicalFlag(RightFlag);
                HandleSepicalFlag(LeftFlag);
            }
        }

        private void HandleSepicalFlag(FlagInfoVModel flag)
        {
            // Maps the language codes "zs", "ug" and "bo" to localized menu strings stored as
            // ImageUrlChecked; other codes are left unchanged.
            switch (flag.LangCode)
            {
                case "zs":
                    {
                        flag.ImageUrlChecked = LanguageManager.Lang.StringMenu_Han;
                        break;
                    }
                case "ug":
                    {
                        flag.ImageUrlChecked = LanguageManager.Lang.StringMenu_UG;
                        break;
                    }
                case "bo":
                    {
                        flag.ImageUrlChecked = LanguageManager.Lang.StringMenu_BO;
                        break;
                    }
                default:
                    break;
            }
        }


        private void InitVars()
        {
            // The background path and message actions are set up before the user, config, flag and
            // menu models are created fresh. The second NotifyMenus assignment is what remains:
            // the menus returned by GetUnLoginNotifyMenus(false).
            HideStartLogo();
            SetLoginBackImagePath();
            InitMessageActions();
            UserInfo = new UserInfoVModel();
            UserConfig = new UserConfigVModel();
            FlagLists = new ObservableCollection<FlagInfoVModel>();
            NotifyMenus = new ObservableCollection<MenuInfoVModel>();
            NotifyMenus = new ObservableCollection<MenuInfoVModel>(LocalClientService.GetUnLoginNotifyMenus(false));

            // Any region other than English gets UIFireSGLogoModel; English gets UIFireLogoModel.
            if (CountryBase.CountryRegion != CountryRegion.English)
            {

                StartLogoModel = new UIFireSGLogoModel();
            }
            else
            {

                StartLogoModel = new UIFireLogoModel();
            }
        }

        private void SetLoginBackImagePath()
        {
            // The image is a pack resource path whose file name is the DomainType enum name. South
            // Korea has its own folder. Every other region is treated as China, using the ko-KR
            // subfolder only when SepicalLang is "ko-KR" and zh-CN otherwise. For example,
            // DomainType Ug with SepicalLang "en-US" yields ChinaRegion/zh-CN/Ug.png.
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {

                BackImagePath = $@"Client.Common;component/Images/ComLogin/SouthKoreaRegion/{StaticService.CacheService.Current.DomainType}.png";
                CountryRegion = CountryRegion.SouthKorea;
            }
            else
            {
                CountryRegion = CountryRegion.China;
                if (StaticService.CacheService.Current.SepicalLang == "zh-CN")
                {
                    BackImagePath = $@"Client.Common;component/Images/ComLogin/ChinaRegion/zh-CN/{StaticService.CacheService.Current.DomainType}.png";
                    return;
                }
                else if (StaticService.CacheService.Current.SepicalLang == "ko-KR")
                {
                    BackImagePath = $@"Client.Common;component/Images/ComLogin/ChinaRegion/ko-KR/{StaticService.CacheService.Current.DomainType}.png";
                    return;
                }
                BackImagePath = $@"Client.Common;component/Images/ComLogin/ChinaRegion/zh-CN/{StaticService.CacheService.Current.DomainType}.png";

            }
        }

        private void GetFlagLists()
        {
            // Builds five placeholder flags with Index 1 to 5 and other members at their defaults.
            // The list is filled first and assigned in one step, so FlagLists is never seen
            // half-filled.
            var TempFlagLists = new ObservableCollection<FlagInfoVModel>();
            for (int i = 0; i < 5; i++)
            {
                TempFlagLists.Add(new FlagInfoVModel() { Index = 1 + i });
            }
            FlagLists = TempFlagLists;
        } 
        #endregion Private
    }
}
