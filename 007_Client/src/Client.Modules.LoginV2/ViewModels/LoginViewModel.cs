/*
 * Drives the login screen's view model. Bindable properties expose UI region models, connection
 * flags, menus, language flags and user settings to the view. LoadedAction sets the notify text,
 * then on a worker thread initializes the local database and reads the configuration marked as the
 * most recent login. If that user is remembered, their theme, language, animation and image
 * settings are applied; otherwise NoRemenberedUser applies defaults. Both paths reach WPF
 * resources through the Application dispatcher because they run off the UI thread. ToBubbles,
 * HideStartLogo and ChangeLoginSuccessedUIModel swap UIModel instances, which changes the startup,
 * input and menu content the view shows.
 */
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Common.Transition;
using Client.Controls.Base;
using Client.Controls.Themes;
using Client.EntityModels.Enums;
using Client.MapModels;
using Core.Model;
using Lib.Log;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Client.Service;
using System.Threading.Tasks;
using Client.EntityModels.Login;
using Client.Service.WcfService;
using Lib.Base;
using System.Windows.Controls;
using Client.Basic;
using Newtonsoft.Json;
using Client.Service.StaticService;
using TranslateMode = Client.Service.StaticService.TranslateMode;
using Core.ClientService.DataContract;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
        public bool IsHasFile
        {
            get { return _isHasFile; }
            set
            {
                // PropertyChanged is raised after this check on every set, even when the value is
                // unchanged, so bindings refresh every time.
                if (_isHasFile != value)
                {
                    _isHasFile = value;
                }
                RaisePropertyChanged(nameof(IsHasFile));
            }
        }

        public bool IsExpandLang
        {
            // The getter recomputes the value from IsExpandLeft and IsExpandRight and overwrites
            // the field on every read, so a value assigned through the setter lasts only until the
            // next get.
            get { return _isExpandLang = IsExpandLeft || IsExpandRight; }
            set
            {
                if (_isExpandLang != value)
                {
                    _isExpandLang = value;
                    RaisePropertyChanged(nameof(IsExpandLang));
                }
            }
        }


        public ObservableCollection<DemoModel> FileDemoModels
        {
            get { return _FileDemoModels; }
            set { _FileDemoModels = value; RaisePropertyChanged(nameof(FileDemoModels)); }
        }


        public ObservableCollection<UIModel> LogoUIModels
        {
            get { return _logoUIModels; }
            set { _logoUIModels = value; RaisePropertyChanged(nameof(LogoUIModels)); }
        }


        public UIModel RightGridModel
        {
            get { return _RightGridModel; }
            set { _RightGridModel = value; RaisePropertyChanged(nameof(RightGridModel)); }
        }


        public UIModel LeftGridModel
        {
            get { return _LeftGridModel; }
            set { _LeftGridModel = value; RaisePropertyChanged(nameof(LeftGridModel)); }
        }


        public UIModel TopGridModel
        {
            get { return _TopGridModel; }
            set { _TopGridModel = value; RaisePropertyChanged(nameof(TopGridModel)); }
        }


        public UIModel UITransModel
        {
            get { return _UITransModel; }
            set { _UITransModel = value; RaisePropertyChanged(nameof(UITransModel)); }
        }


        public UIModel LoginInputModel
        {
            get { return _LoginInputModel; }
            set { _LoginInputModel = value; RaisePropertyChanged(nameof(LoginInputModel)); }
        }


        public string CulName
        {
            get { return _CulName; }
            set { _CulName = value; RaisePropertyChanged(nameof(CulName)); }
        }


        public UIModel SplitFileModel
        {
            get { return _SplitFileModel; }
            set { _SplitFileModel = value; RaisePropertyChanged(nameof(SplitFileModel)); }
        }


        public UIModel MenuModel
        {
            get { return _MenuModel; }
            set { _MenuModel = value; RaisePropertyChanged(nameof(MenuModel)); }
        }


        public UIModel StartLogoModel
        {
            get { return _StartLogoModel; }
            set { _StartLogoModel = value; RaisePropertyChanged(nameof(StartLogoModel)); }
        }


        public UIModel NotifyModel
        {
            get { return _NotifyModel; }
            set { _NotifyModel = value; RaisePropertyChanged(nameof(NotifyModel)); }
        }


        public RotateDirection Direction
        {
            get { return _Direction; }
            set { _Direction = value; RaisePropertyChanged(nameof(Direction)); }
        }


        public bool ShowFirstMemory
        {
            get { return _ShowFirstMemory; }
            set
            {
                SetProperty(ref _ShowFirstMemory, value);
            }
        }

        public bool IsNotConnecting
        {
            // Derived on every read: false only when both IsUpdateConnecting and
            // IsClientConnecting are true. For example, update true and client false gives true. A
            // value set here is overwritten by the next read.
            get { return _IsNotConnecting = !IsUpdateConnecting || !IsClientConnecting; }
            set
            {
                _IsNotConnecting = value; RaisePropertyChanged(nameof(IsNotConnecting));
            }
        }
        #region 客户端连接
        public bool IsUpdateConnecting
        {
            get { return _IsUpdateConnecting; }
            // IsNotConnecting is derived from this flag, so its change is raised too;
            // IsClientConnecting below does the same.
            set { _IsUpdateConnecting = value; RaisePropertyChanged(nameof(IsUpdateConnecting)); RaisePropertyChanged(nameof(IsNotConnecting)); }
        }


        public bool IsClientConnecting
        {
            get { return _IsClientConnecting; }
            set { _IsClientConnecting = value; RaisePropertyChanged(nameof(IsClientConnecting)); RaisePropertyChanged(nameof(IsNotConnecting)); }
        }


        #endregion


        public UserInfoVModel UserInfo
        {
            get { return userInfoVModel; }
            set { userInfoVModel = value; RaisePropertyChanged(nameof(UserInfo)); }
        }

        public bool ShowSplitTranslatedInfo
        {
            get { return _ShowSplitTranslatedInfo; }
            set { _ShowSplitTranslatedInfo = value; RaisePropertyChanged(nameof(ShowSplitTranslatedInfo)); }
        }
        public string SplitTranslatedFileName
        {
            get { return _SplitTranslatedFileName; }
            set { _SplitTranslatedFileName = value; RaisePropertyChanged(nameof(SplitTranslatedFileName)); }
        }

        public UserConfigVModel UserConfig
        {
            get { return userConfig; }
            set { userConfig = value; RaisePropertyChanged(nameof(UserConfig)); }
        }


        public string BackImagePath
        {
            get { return _backImagePath; }
            set { _backImagePath = value; RaisePropertyChanged(nameof(BackImagePath)); }
        }


        public string NotifyName
        {
            get { return _NotifyName; }
            set { _NotifyName = value; RaisePropertyChanged(nameof(NotifyName)); }
        }

        /// <summary>
        /// 主菜单
        /// </summary>
        public ObservableCollection<MenuInfoVModel> MainMenus
        {
            get
            {
                // A new collection is built from Menus on each read, leaving out entries tagged
                // "mymemory" or "historyfile". Menus must be non-null and every Tag non-null,
                // because ToString is called on it.
                return new ObservableCollection<MenuInfoVModel>(Menus.Where(T => T.Tag.ToString() != "mymemory" && T.Tag.ToString() != "historyfile").ToList());
            }
            set
            {
                _mainmenus = value; RaisePropertyChanged(nameof(MainMenus));
            }
        }


        public ObservableCollection<MenuInfoVModel> Menus
        {
            get { return _menus; }
            set { _menus = value; RaisePropertyChanged(nameof(Menus)); }
        }


        public bool OpenCapsLock
        {
            get { return _OpenCapsLock; }
            set { _OpenCapsLock = value; RaisePropertyChanged(nameof(OpenCapsLock)); }
        }

        public bool IsSplit
        {
            get { return _isSplit; }
            set { _isSplit = value; RaisePropertyChanged(nameof(IsSplit)); }
        }

        public ObservableCollection<MenuInfoVModel> NotifyMenus
        {
            get { return _NotifyMenus; }
            set { _NotifyMenus = value; RaisePropertyChanged(nameof(NotifyMenus)); }
        }

        public bool IsFirstMemoryShow { get; set; }


        public CountryRegion CountryRegion
        {
            get { return _CountryRegion; }
            set { _CountryRegion = value; RaisePropertyChanged(nameof(CountryRegion)); }
        }


        public ObservableCollection<FlagInfoVModel> FlagLists
        {
            get { return _FlagLists; }
            set { _FlagLists = value; RaisePropertyChanged(nameof(FlagLists)); }
        }


        public FlagInfoVModel LeftFlag
        {
            // Recomputed on every read as the first flag marked as the source language, or null if
            // none is marked. FlagLists must be set before this is read.
            get { return _leftFlag = FlagLists.FirstOrDefault(T => T.IsSourceLang); }
            set { _leftFlag = value; RaisePropertyChanged(nameof(LeftFlag)); }
        }


        public FlagInfoVModel RightFlag
        {
            // Same pattern as LeftFlag, using the first flag marked as the target language.
            get { return _rightFlag = FlagLists.FirstOrDefault(T => T.IsTargetLang); }
            set { _rightFlag = value; RaisePropertyChanged(nameof(RightFlag)); }
        }



        public InteractionRequest<ICallBackNotification> CallThemeColorSettingsRequest { get; set; }
        public InteractionRequest<ICallBackNotification> TestRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallFirstMemoryRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallSelectLangRequest { get; set; }
        public InteractionRequest<ICallBackNotification> CallSelectTransTypeRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallMemoryFileRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallSettingRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallModifyPasswordRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallChatAddressPasswordRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallMemoriesAndFilesRequest { get; set; }

        public InteractionRequest<ICallBackNotification> CallAboutTELBEZORequest { get; set; }

        /// <summary>
        /// IsShowGuide is read only after the local data task finishes, because InitLocalData may
        /// switch the cached guide flag off.
        /// </summary>
        public override async void LoadedAction()
        {
            base.LoadedAction();
            await InitLocalData();
            IsShowGuide = CacheService.Current.IsShowGuide;
        }

        /// <summary>
        /// The notify text is built on the calling thread. The database and user setup run in
        /// Task.Run, and the task's result is the outcome of InitLocalDataBase.
        /// </summary>
        private Task<bool> InitLocalData()
        {
            #region 加载版本
            string fileVersionName = CacheService.Current.ProjectName;
            NotifyName = fileVersionName + " (Version:" + CacheService.Current.DomainType.ToString() + ") : " + LanguageManager.Lang.StringLogin_Unlogin;
            #endregion
            return Task.Run(() => {
                bool InitLocalDataBaseRes = LocalClientService.InitLocalDataBase();
                bool SetUserDataSuccessed = false;
                //获取最近的用户配置信息
                var lastLoginUser = LocalClientService.GetUserConfiguration((Y, K) => K.RecentLogin);
                // Only a stored configuration flagged RecentLogin triggers the per-user setup.
                // With none, the defaults below apply.
                if (lastLoginUser != null)
                {
                    //更换指导提示状态
                    if (!InitLocalDataBaseRes)
                    {
                        // When database initialization reports false, the guide is switched off,
                        // and LoadedAction then reads false.
                        CacheService.Current.IsShowGuide = false;
                    }
                    //设置用户数据
                    if (lastLoginUser.IsRemenbered)
                    {
                        SetUserDataSuccessed = SetUserData(lastLoginUser);
                    }
                    // Extend values are read before the configuration is written back, so saved
                    // settings include any TranslateMode default stored during the check.
                    CheckExtendInfo(lastLoginUser);

                    LocalClientService.SaveExtend(UserConfigurationMapper.MapVmodelToEntity(lastLoginUser), true);
                }
                // Runs both when no recent user exists and when that user is not remembered,
                // because SetUserDataSuccessed stays false in both cases.
                if (!SetUserDataSuccessed)
                {
                    NoRemenberedUser();
                }
                SetLoginBackImagePath();
                return InitLocalDataBaseRes;
            });

        }
        /// <summary>
        /// A missing or unreadable ShowAdorner becomes false. A missing TranslateMode is saved as
        /// exactmode for this user; in that branch the cached TranslateMode is left as it is.
        /// </summary>
        private void CheckExtendInfo(UserConfigurationVModel lastLoginUser)
        {
            bool isNull;
            var IsShowAdorner = CheckExtend<bool>(lastLoginUser.ExtendInfo, "ShowAdorner", out isNull);
            if (isNull)
            {
                CacheService.Current.ShowAdorner = false;
            }
            else
            {
                CacheService.Current.ShowAdorner = IsShowAdorner;
            }
            var translateMode = CheckExtend<TranslateMode>(lastLoginUser.ExtendInfo, "TranslateMode", out isNull);
            if (isNull)
            {
                LocalClientService.SaveTranslateMode(lastLoginUser, TranslateMode.exactmode);
            }
            else
            {
                CacheService.Current.TranslateMode = translateMode;
            }
        }

        /// <summary>
        /// Theme and color names are cached before InitThemeStyles runs. The user name is
        /// lowercased for every lookup. The method returns true on every path.
        /// </summary>
        private bool SetUserData(UserConfigurationVModel lastLoginUser)
        {
            CacheService.Current.ThemeName = lastLoginUser.ThemeName;
            CacheService.Current.ColorName = lastLoginUser.ColorName;
            InitAni(lastLoginUser.EffectType == EffectType.SpeedAni);
            SetUILang(lastLoginUser.UserName.ToLower());
            InitThemeStyles(lastLoginUser.UserName.ToLower());
            bool SetDataSuccess = true;
            //设置最近一次的用户信息
            LastUserName = UserInfo.UserName = lastLoginUser.UserName.ToLower();
            UserInfo.IsRememberPw = lastLoginUser.IsRemenbered;
            UserInfo.Password = lastLoginUser.DesPassword;
            //设置启动时的配置
            UserConfig.Location = lastLoginUser.StartLocation;
            UserConfig.ExportPath = lastLoginUser.TranslateFilePath;
            LocalClientService.EnableIsImage(lastLoginUser.EnableTransImage);

            CacheService.Current.ImagePath = lastLoginUser.BigImagePath;
            CacheService.Current.ImageOpacity = lastLoginUser.ImageOpacity;
            // This runs on the worker thread from InitLocalData, so the palette change is
            // marshalled to the UI thread. The first merged dictionary must hold "paletteManager".
            Application.Current.Dispatcher.Invoke(() =>
            {
                (Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager).ImageOpacity = lastLoginUser.ImageOpacity;
            });

            return SetDataSuccess;
        }

        /// <summary>
        /// Returns default(T) with isNull true when the key is absent, its value is null, or any
        /// step throws (bad JSON, failed cast, unparsable enum). TranslateMode is parsed from the
        /// value's text, so "exactmode" gives TranslateMode.exactmode. Other types are cast
        /// directly from JValue.Value, so a JSON true yields bool true.
        /// </summary>
        private T CheckExtend<T>(string json, string name, out bool isNull)
        {
            try
            {
                var temp = GetExtendInfo(json, name);
                if (temp != null)
                {
                    isNull = false;
                    //枚举
                    if (typeof(T) == typeof(TranslateMode))
                    {
                        return (T)Enum.Parse(typeof(TranslateMode), ((temp as JValue).Value).ToString());
                    }
                    else
                        return (T)((temp as JValue).Value);
                }
            }
            catch (Exception e)
            {
                Log.Error("CheckExtend Error->", e);
                isNull = true;
                return default(T);
            }
            isNull = true;
            return default(T);
        }

        private object GetExtendInfo(string json, string name)
        {
            string Json = json;
            // The extend definition serves as the template shape for deserializing the stored
            // JSON. Any parsing or dynamic binding exception propagates to CheckExtend, which
            // treats it as absent.
            var cClassDef = LocalClientService.GetUserExtendInfoDefine();
            dynamic Info = JsonHelper.DeserializeAnonymousType(Json, cClassDef);
            // The cast to object makes the null test an ordinary comparison rather than a dynamic
            // one.
            if ((object)Info[name] == null)
            {
                return null;
            }
            else
            {
                return Info[name];
            }
        }

        /// <summary>
        /// Defaults used when no remembered user exists: animations on, language from the current
        /// culture, the Normal theme, image background off, adorner hidden and full palette
        /// opacity. Nothing is persisted here.
        /// </summary>
        private void NoRemenberedUser()
        {
            //动画默认开启
            InitAni(true);
            //设置语言
            SetUILang();
            //主题设置
            InitThemeStyles(null);
            //不透明度设置
            LocalClientService.EnableIsImage(false);
            //额外值
            InitExtend();
            Application.Current.Dispatcher.Invoke(() =>
            {
                (Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager).ImageOpacity = 1d;
            });
            return;
        }

        private void InitExtend()
        {
            CacheService.Current.ShowAdorner = false;
        }




        public void Test()
        {
            // The callback is empty, so closing the dialog has no effect on this view model.
            TestRequest.Raise(new CallBackNotification() { Title = LanguageManager.Lang.StringMsg_Tip, Content = null }, r =>
            {

            });
        }




        #region 启动动画首页UI操作

        /// <summary>
        /// Replaces items in place at indices 0 to 4, so LogoUIModels must already hold at least
        /// five entries. Change notification comes from the collection itself, not from the
        /// LogoUIModels property.
        /// </summary>
        private void LoadLogoModels()
        {
            LogoUIModels[0] = new UILogoModel1();
            LogoUIModels[1] = new UILogoModel2();
            LogoUIModels[2] = new UILogoModel3();
            LogoUIModels[3] = new UILogoModel4();
            LogoUIModels[4] = new UILogoModel5();
        }



        public void LoginXAction()
        {
            // Only the confirm callback acts, by sending the "DisposeNotify" message. Cancelling
            // does nothing.
            Client.Common.Base.MessageBase.Confirm(LanguageManager.Lang.StringMsg_ExitTELBEZO, () =>
            {
                MessageBase.Notify("DisposeNotify", "");
            }, () =>
            {

            }, true);
        }

        /// <summary>
        /// Toggles the start animation between bubbles and the region's fire logo: UIFireLogoModel
        /// for the English region and UIFireSGLogoModel otherwise. A plain UILogoModel always moves
        /// to bubbles, and any other model type is left unchanged.
        /// </summary>
        public void ToBubbles()
        {
            #region 启动动画切换
            if (CountryBase.CountryRegion == CountryRegion.English)
            {
                if (StartLogoModel is UIFireLogoModel)
                {
                    StartLogoModel = new UIBubblesModel();
                }
                else if (StartLogoModel is UIBubblesModel)
                {
                    StartLogoModel = new UIFireLogoModel();
                }
                else if (StartLogoModel is UILogoModel)
                {
                    StartLogoModel = new UIBubblesModel();
                }

            }
            else
            {
                if (StartLogoModel is UIFireSGLogoModel)
                {
                    StartLogoModel = new UIBubblesModel();
                }
                else if (StartLogoModel is UIBubblesModel)
                {
                    StartLogoModel = new UIFireSGLogoModel();
                }
                else if (StartLogoModel is UILogoModel)
                {
                    StartLogoModel = new UIBubblesModel();
                }
            }
            #endregion
            // Also toggles the login input. Hiding it sets ToPreLogin true, and showing it sets
            // ToPreLogin false.
            if (LoginInputModel is LoginInputUIModel)
            {
                LoginInputModel = new UINoneModel();
                ToPreLogin = true;
            }
            else
            {
                LoginInputModel = new LoginInputUIModel();
                ToPreLogin = false;
            }
        }

        public void HideStartLogo()
        {
            var model = new UINoneModel();
            // One shared UINoneModel instance fills all five slots. Replacing the whole collection
            // raises the LogoUIModels property change.
            LogoUIModels = new ObservableCollection<UIModel>() { model, model, model, model, model };
        }

        public void LoginFailed()
        {
            // A failed login reuses ToBubbles, so the animation and input panel flip the same way
            // as a manual toggle.
            ToBubbles();
        }


        #endregion
        #region 登录成功UI显示
        /// <summary>
        /// Clears the input, right grid and start logo regions and shows the logged-in menu. It
        /// also re-enables the right-end command flag.
        /// </summary>
        public void ChangeLoginSuccessedUIModel()
        {
            IsLogin = false;
            LoginInputModel = new UINoneModel();
            canRightEndCommand = true;
            RightGridModel = new UINoneModel();
            StartLogoModel = new UINoneModel();
            MenuModel = new UILogedMenuModel();
        }
        public void ShowMenuAction()
        {
        }

        public void CallMenuShow()
        {
        }

        #endregion




        /// <summary>
        /// Lang starts as culTure or the current culture name. With a user name and no culTure,
        /// that user's stored UILang replaces it. With culTure given, the dictionary reloads only
        /// when the stored user's UILang differs. For example, culTure "en-US" and a stored "zh-CN"
        /// set ChangeLang and load en-US.xaml.
        /// </summary>
        private void SetUILang(string userName = null, string culTure = null)
        {
            string Lang = culTure == null ? System.Globalization.CultureInfo.CurrentCulture.Name : culTure;
            bool ChangeLang = false;
            if (userName != null)
            {
                var model = LocalClientService.GetUserConfiguration(
                    (Y, K) => Y == userName);
                if (model != null && culTure == null)
                {
                    Lang = model.UILang;
                }
                else
                {
                    if (model != null && model.UILang != Lang)
                    {
                        ChangeLang = true;
                    }
                }
            }
            CulName = Lang;
            // The language dictionary reloads whenever no culture was passed, even if the chosen
            // language is unchanged. SepicalLang below is set on every call.
            if (ChangeLang || culTure == null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    (Application.Current.Resources.MergedDictionaries[1].MergedDictionaries.FirstOrDefault(T => T.Source.OriginalString.Contains("Language.xaml"))["LanguageManager"] as LanguageManager).Language.Source = new Uri("/Client.Controls;component/Language/" + Lang + ".xaml", UriKind.RelativeOrAbsolute);
                });
            }
            //添加本地化
            CacheService.Current.SepicalLang = Lang;
        }

        /// <summary>
        /// Animation defaults to enabled when no user name is given or the domain lookup returns
        /// null. The lookup is awaited synchronously through Result.
        /// </summary>
        private bool GetEnabledAni(string userName = null)
        {
            //用户名为空时才默认为开启
            if (userName == null)
            {
                return true;
            }
            else
            {
                var UserInfo = LocalClientService.GetDomainUserInfo(userName).Result;
                if (UserInfo == null)
                {
                    return true;
                }
                return UserInfo.EnabledAni;
            }
        }

        private void SetDomainUserInfo()
        {

        }

        /// <summary>
        /// With no user, the Normal theme and the palette named by the current DomainType are
        /// applied. With a user, the checked style from that user's theme colors is applied. That
        /// style is expected to exist, since its lookup is dereferenced directly.
        /// </summary>
        private void InitThemeStyles(string userName)
        {
            if (userName == null)
            {
                LocalClientService.ChangeTheme("Normal");
                LocalClientService.ChangePalletteByXaml("Normal", CacheService.Current.DomainType.ToString(), false);
            }
            else
            {
                //用户配置拿到style,color->指向色系->标价，拿到3个colorType选择checked
                var allColors = LocalClientService.GetCurrentThemeColors(userName, CacheService.Current.DomainType).Select(t => ExtendStyleToColorMapper.MapVmodelToEntity(t)).ToList();
                var s = allColors.FirstOrDefault(T => T.IsChecked).StyleName;
                LocalClientService.ChangeTheme(s);
                string colorName = "";
                if (allColors.FirstOrDefault(T => T.IsChecked).ColorNames.Any(y => y.IsChecked))
                {
                    // A checked built-in color wins and is applied as a non-custom palette.
                    colorName = allColors.FirstOrDefault(T => T.IsChecked).ColorNames.FirstOrDefault(T => T.IsChecked).Name;
                    LocalClientService.ChangePalletteByXaml(s, colorName, false);
                }
                else
                {
                    var allUsers = LocalClientService.GetAllUserConfigurations(null);
                    // Otherwise the user's stored ColorName is used, which requires a stored
                    // configuration for that user name. It is also written to the cache.
                    colorName = CacheService.Current.ColorName = allUsers.First(t => t.UserName == userName).ColorName;
                    var result = LocalClientService.GetCustomColorNames(userName, new List<PaletteModelVModel>()).Result;
                    // When custom colors exist, the stored name is kept if present, otherwise the
                    // first custom one is used. For example, stored "Blue" with custom
                    // ["Red","Green"] gives "Red". With no custom colors, only the theme is
                    // changed.
                    if (result.Count != 0)
                    {
                        if (result.Any(t => t.Name == colorName))
                        {
                            colorName = result.First(t => t.Name == colorName).Name;
                        }
                        else
                        {
                            colorName = result.First().Name;
                        }
                        ChangeUserCustomXaml(userName.ToLower(), s, colorName);
                    }
                }
            }
        }

        private void ChangeUserCustomXaml(string userName, string themeName, string colorName)
        {
            Application.Current.Dispatcher.Invoke(
                () =>
                {
                    // Loads the palette XAML in custom mode before the per-brush overrides, so the
                    // overrides land on the freshly loaded palette.
                    LocalClientService.ChangePalletteByXaml(themeName, colorName, true);
                    var brushModels = LocalClientService.GetCustomBrushes(userName, themeName, colorName);
                    if (brushModels != null)
                    {
                        PaletteManager PaletteManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;
                        brushModels.ForEach(model =>
                        {
                            //修改即时修改
                            var PropertyInfo = typeof(Pallette).GetProperties().FirstOrDefault(T => T.Name == model.Name);
                            PropertyInfo.SetValue(PaletteManager.Pallette, (Color)ColorConverter.ConvertFromString(model.Value));
                        });
                        //修改写入数据库
                        LocalClientService.ChangePalletteByLocalDB(themeName, colorName);
                    }
                }
                );
        }

        #region 动画
        private void InitAni(bool Enabled)
        {
            Application.Current.Dispatcher.Invoke(
                () =>
                {
                    // Disabling animation sets IsZero, which presumably collapses managed time
                    // spans to zero. The choice is also persisted, and "HandleRepeatAni" is
                    // broadcast so running animations can react. The dispatcher is used because
                    // callers may be on a worker thread.
                    TimeSpanManager.TimeManger.IsZero = !Enabled;
                    LocalClientService.ChangeTimeSpan(!Enabled);
                    MessageBase.Notify("HandleRepeatAni", "");
                });
        }
        #endregion
        #region 初始方法
        /// <summary>
        /// 添加初始化用户配置用户名和密码
        /// </summary>
        /// <returns></returns>
        private Task UpdateNullConfig()
        {
            return Task.Run(() =>
            {
                // Replaces UserConfig on a worker thread with defaults: export to the desktop,
                // location Down and animation on. Credentials are copied from UserInfo when it
                // exists, and its UserName must then be non-null for ToLower.
                UserConfig = new UserConfigVModel();
                UserConfig.ExportPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                UserConfig.IsBeforePagrah = true;
                UserConfig.IsDoubleLang = false;
                UserConfig.Location = LocationEnum.Down;
                UserConfig.EnableAni = true;
                if (UserInfo != null)
                {
                    UserConfig.IsRemembered = UserInfo.IsRememberPw;
                    UserConfig.UserName = UserInfo.UserName.ToLower();
                    UserConfig.Password = UserInfo.Password;
                }
            });
        }
        #endregion
    }
}
