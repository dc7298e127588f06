/*
 * Holds the login screen view model's state: display models for the grid, menu, logo and
 * notification areas, language flags, connection and menu-drag flags, and delegate fields meant to
 * act as callbacks. The constructor runs four setup steps in a fixed order and ends by creating
 * the interaction requests used to open dialogs such as settings, password change, language
 * selection and memories. Underscore-prefixed fields are private state that is given only starting
 * values here.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Transition;
using Client.Common.ViewModel;
using System;
using Client.Service;
using System.Windows;
using Client.MapModels;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Client.Service.WcfService;
using Client.Controls.Base;
using Prism.Events;
using System.Windows.Controls;
using Core.Model;
using Lib.Log;
using Client.EntityModels;
using System.Windows.Threading;
using System.Security.Policy;
using System.Runtime.Remoting.Lifetime;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using Core.ClientService.DataContract;
using Prism.Interactivity.InteractionRequest;
using Client.Modules.LoginV2.Views;
using Microsoft.Win32;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
        public LocalClientService LocalClientService = new LocalClientService();
        string LastUserName = "";

        /// <summary>
        /// These delegate fields have no initialiser, so each holds null until assigned, and
        /// invoking one before then throws a NullReferenceException; callers must assign or
        /// null-check first.
        /// </summary>
        Action<dynamic> ShowMessageInfoAction;
        Action<dynamic> ShowEnsureMessageInfo;
        Action<dynamic> ConfirmMessageInfoAction;

        Action<object> CloseFirstMemoryAction;
        Action<object> ToFailedLoginAction;

        /// <summary>
        /// These four callbacks report translation progress separately: status, file type,
        /// percentage and file name.
        /// </summary>
        Action<object> UpdateTranslateStatusAction;
        Action<object> UpdateTranslateFileTypeAction;
        Action<object> UpdateTranslatePercentAction;
        Action<object> UpdateTranslateFileNameAction;

        Action<object> ShowSettingAction;
        Action<dynamic> ShowSetLangAction;
        Action<object> SetThemeAction;
        Action<dynamic> SetThemeColorAction;
        Action<object> SetEnableAniAction;
        Action<object> ShowModifyPasswordAction;
        Action<object> ShowChatAddressAction;
        Action<object> UpdateFlagsAction;
        Action<dynamic> ShowMemoriesAndFilesAction;
        Action<object> ShowAddMemoryAction;
        Action<object> ShowAboutTELBEZOAction;
        Action<object> ShowSplitTranslatedAction;

        private bool ReConnected = false;


        private ICommand _endCommand;
        private ICommand _LeftEndCommand;
        private ICommand _RightEndCommand;
        /// <summary>
        /// At start the left and general end commands are enabled and the right end command is
        /// disabled.
        /// </summary>
        public bool canLeftEndCommand = true;
        public bool canRightEndCommand = false;
        public bool canEndCommand = true;
        public bool IsLogin = false;
        public bool IsEnableOverMenu = true;

        private bool _isToggleMenu = false;
        private bool _isCorner = false;
        private bool _IsAddFirstMemory = true;
        private bool _IsShowGuide = false;
        /// <summary>
        /// These three flags start false and separate the drag stages: start, in progress, and
        /// finished.
        /// </summary>
        private bool _IsMenuDragStart = false;
        private bool _IsMenuDragging = false;
        private bool _IsMenuDragged = false;
        private bool _IsOverOnMenu = false;
        private bool _IsShowMenu = false;
        private bool _IsExpandLeft = false;
        private bool _IsExpandRight = false;
        private bool _showMenuOuter = false;
        private bool _ToPreLogin = false;
        private bool _IsStartLogoEnd = false;
        private bool _isHasFile = false;
        private bool _isExpandLang = false;

        /// <summary>
        /// Each slot starts as a UINoneModel instance instead of null, so anything reading a slot
        /// gets an object before a real model is set.
        /// </summary>
        private UIModel _RightGridModel = new UINoneModel();
        private UIModel _LeftGridModel = new UINoneModel();
        private UIModel _TopGridModel = new UINoneModel();
        private UIModel _UITransModel = new UINoneModel();
        private UIModel _LoginInputModel = new UINoneModel();

        /// <summary>
        /// The culture name is read once, when the instance is created, so later changes to
        /// CurrentCulture do not update this field.
        /// </summary>
        private string _CulName = System.Globalization.CultureInfo.CurrentCulture.Name;

        /// <summary>
        /// The collections and the logo and notification models have no initialiser and stay null
        /// until created.
        /// </summary>
        private ObservableCollection<DemoModel> _FileDemoModels;
        private ObservableCollection<UIModel> _logoUIModels;
        private UIModel _StartLogoModel;
        private UIModel _SplitFileModel = new UINoneModel();
        private UIModel _MenuModel = new UINoneModel();
        private UIModel _NotifyModel;
        /// <summary>
        /// With no initialiser, the enum field starts at its default value of zero.
        /// </summary>
        private RotateDirection _Direction;

        private ObservableCollection<MenuInfoVModel> _mainmenus;
        private ObservableCollection<MenuInfoVModel> _menus;
        private ObservableCollection<MenuInfoVModel> _NotifyMenus;

        private bool _ShowFirstMemory;
        private bool _OpenCapsLock = false;
        private bool _IsNotConnecting = false;
        private bool _IsUpdateConnecting = false;
        private bool _IsClientConnecting = false;
        private bool _isSplit = false;

        UserInfoVModel userInfoVModel;

        private bool _ShowSplitTranslatedInfo = false;
        private string _SplitTranslatedFileName = "";

        CountryRegion _CountryRegion;

        UserConfigVModel userConfig;

        private ObservableCollection<FlagInfoVModel> _FlagLists;
        private FlagInfoVModel _leftFlag;
        private FlagInfoVModel _rightFlag;

        private string _backImagePath = "";

        private string _NotifyName = "";

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool islogining;

        #region init
        /// <summary>
        /// The four steps run in this order on every construction; InitRequest comes last, so the
        /// request properties are set only after the variables, commands and event aggregator
        /// subscriptions have been set up.
        /// </summary>
        public LoginViewModel()
        {
            InitVars();
            InitCommand();
            InitEventAggs();
            InitRequest();
        }

        /// <summary>
        /// Each of the ten request properties gets its own new InteractionRequest, so raising one
        /// notifies only handlers attached to that property; they exist from construction onward,
        /// so a view can attach triggers as soon as it binds.
        /// </summary>
        private void InitRequest()
        {
            TestRequest = new InteractionRequest<ICallBackNotification>();
            CallFirstMemoryRequest = new InteractionRequest<ICallBackNotification>();
            CallSelectLangRequest = new InteractionRequest<ICallBackNotification>();
            CallSettingRequest = new InteractionRequest<ICallBackNotification>();
            CallModifyPasswordRequest = new InteractionRequest<ICallBackNotification>();
            CallAboutTELBEZORequest = new InteractionRequest<ICallBackNotification>();
            CallChatAddressPasswordRequest = new InteractionRequest<ICallBackNotification>();
            CallMemoriesAndFilesRequest = new InteractionRequest<ICallBackNotification>();
            CallThemeColorSettingsRequest = new InteractionRequest<ICallBackNotification>();
            CallSelectTransTypeRequest = new InteractionRequest<ICallBackNotification>();
        }
        #endregion
    }
}
