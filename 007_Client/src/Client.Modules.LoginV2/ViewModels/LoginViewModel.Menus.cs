/*
 * Holds the menu parts of the login view model: thirteen menu fields, setters that swap them in,
 * and thin handlers that forward menu actions to existing commands. SettingMenu keeps one instance
 * and only its Items change, while every other setter replaces its field outright. Two interaction
 * requests are exposed for the view to answer with dialogs.
 */
using Client.Common.ViewModel;
using Client.MapModels;
using Prism.Interactivity.InteractionRequest;
using System.Collections.ObjectModel;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
        /// <summary>
        /// 全局提示框（ShowMessageInfo、ShowEnsureMessageInfo）
        /// </summary>
        public InteractionRequest<EnsureNotification> EnsureNotification { get; } = new InteractionRequest<EnsureNotification>();

        /// <summary>
        /// 全局确认框（ConfirmMessageInfo）
        /// </summary>
        public InteractionRequest<MessageNotification> ConfirmRequest { get; } = new InteractionRequest<MessageNotification>();

        #region 右键菜单：SetMenuCommand交给各Set*Menu的菜单，由InitializeMenu设置命令
        /// <summary>
        /// SettingMenu.Items放翻译模式菜单；没有的菜单保持空菜单
        /// </summary>
        private MenuInfoVModel SettingMenu = new MenuInfoVModel { Items = new ObservableCollection<MenuInfoVModel>() }, more = new MenuInfoVModel(), uiLang = new MenuInfoVModel(),
            themeColor = new MenuInfoVModel(), openPath = new MenuInfoVModel(), setLang = new MenuInfoVModel(), memory = new MenuInfoVModel(), myFile = new MenuInfoVModel(),
            sys = new MenuInfoVModel(), help = new MenuInfoVModel(), hide = new MenuInfoVModel(), doublelang = new MenuInfoVModel(), exit = new MenuInfoVModel();

        /// <summary>
        /// Replaces the whole Items collection with a one-element list, so any earlier entries are
        /// dropped. The new collection goes through SetProperty, so bindings on SettingMenu.Items
        /// refresh.
        /// </summary>
        private void SetTranslateModeMenu(MenuInfoVModel menu) => SettingMenu.Items = new ObservableCollection<MenuInfoVModel> { menu };
        /// <summary>
        /// These setters swap plain fields with no notification, so anything that already read the
        /// old MenuInfoVModel keeps it. Read the field after the setter runs. SetAccountMenu fills
        /// the field named more.
        /// </summary>
        private void SetAccountMenu(MenuInfoVModel menu) => more = menu;
        private void SetUILangMenu(MenuInfoVModel menu) => uiLang = menu;
        private void SetThemeColorMenu(MenuInfoVModel menu) => themeColor = menu;
        private void SetOpenPathMenu(MenuInfoVModel menu) => openPath = menu;
        private void SetLangSettingMenu(MenuInfoVModel menu) => setLang = menu;
        private void SetMemoryMenu(MenuInfoVModel menu) => memory = menu;
        private void SetHistoryFileMenu(MenuInfoVModel menu) => myFile = menu;
        private void SetSystemMenu(MenuInfoVModel menu) => sys = menu;
        private void SetHelpMenu(MenuInfoVModel menu) => help = menu;
        private void SetHideMenu(MenuInfoVModel menu) => hide = menu;
        private void SetDoubleLangMenu(MenuInfoVModel menu) => doublelang = menu;
        private void SetExitMenu(MenuInfoVModel menu) => exit = menu;

        /// <summary>
        /// Each handler ignores its menu argument and executes the matching command with a null
        /// parameter.
        /// </summary>
        private void OnChangeThemeColor(object obj) => ShowThemeColorCommand.Execute(null);
        private void ShowSetLangWindow(object obj) => ShowSelectLangCommand.Execute(null);
        private void ShowSetHotKeyWindow(object obj) => ShowSettingCommand.Execute(null);
        private void ChangePassWord(object obj) => ShowModifyPassCommand.Execute(null);
        /// <summary>
        /// Close requests are routed to CanExitAction.
        /// </summary>
        private void OnCommandClose(object obj) => CanExitAction();

        /// <summary>
        /// 是否为当前用户的配置
        /// </summary>
        private bool IsExistUserConfiguration(string userName) => userName.ToLower() == UserInfo.UserName.ToLower();
        #endregion
    }
}
