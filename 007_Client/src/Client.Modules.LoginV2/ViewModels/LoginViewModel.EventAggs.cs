/*
 * Routes named messages from MessageReceiver to handlers on the login view model and keeps the
 * user's saved theme and color choice in step. The two theme methods load the theme list for the
 * lower-cased user name and the current domain type. They change the IsChecked flags and then
 * write the whole list back through LocalClientService. InitEventAggs registers every message
 * name. Most handlers rebuild the context and notify menus, set connection flags or pass the work
 * on to existing actions. ChangeDisConnected stores the disconnection state on the shared palette
 * manager before it rebuilds the menus for that state.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.Base;
using Client.Controls.Themes;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Modules.LoginV2.Views;
using Client.Service;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using StaticService = Client.Service.StaticService;

namespace Client.Modules.LoginV2.ViewModels
{
    /// <summary>
    /// Login窗体内容块VM
    /// </summary>
    public partial class LoginViewModel : ViewModelBase
    {
        #region 主颜色主题选择
        /// <summary>
        /// 主颜色主题选择
        /// </summary>
        private void UpdateThemeColor(string themeName, string colorName)
        {
            // Stored themes are mapped to entity objects so their flags can be edited here and
            // saved back as one list.
            var colors = LocalClientService.GetCurrentThemeColors(UserInfo.UserName.ToLower(), StaticService.CacheService.Current.DomainType).Select(t => { return t.MapVmodelToEntity(); }).ToList();
            // Only the colors of the theme that is checked now are edited; themeName plays no part
            // in this lookup.
            var plates = colors.FirstOrDefault(t => { return t.IsChecked; }).ColorNames;
            // Every color is cleared first so at most one stays checked; if no color is named
            // colorName, the theme is left with no checked color.
            plates.ForEach(T => { T.IsChecked = false; });
            if (plates.FirstOrDefault(T => { return T.Name == colorName; }) != null)
            {
                plates.FirstOrDefault(T => { return T.Name == colorName; }).IsChecked = true;
            }
            // The full list, unchanged themes included, replaces the stored settings for this user
            // and domain type.
            LocalClientService.SetThemeColors(UserInfo.UserName.ToLower(), StaticService.CacheService.Current.DomainType, colors.ToList());

        }

        /// <summary>
        /// 主题主题选择
        /// </summary>
        private string UpdateUserTheme(string themeName)
        {
            var colors = LocalClientService.GetCurrentThemeColors(UserInfo.UserName.ToLower(), StaticService.CacheService.Current.DomainType).Select(t => { return t.MapVmodelToEntity(); }).ToList();
            // The old theme's colors are cleared before the theme itself is unchecked, because
            // both steps find it through its IsChecked flag.
            colors.FirstOrDefault(T => { return T.IsChecked; }).ColorNames.ForEach(T => { T.IsChecked = false; });
            colors.FirstOrDefault(T => { return T.IsChecked; }).IsChecked = false;
            // The theme whose StyleName equals themeName becomes the checked theme.
            colors.FirstOrDefault(T => { return T.StyleName == themeName; }).IsChecked = true;
            // In the new theme, the color named after the current domain type's string is checked,
            // so a theme switch does not keep the previous color choice.
            colors.FirstOrDefault(T => { return T.StyleName == themeName; }).ColorNames.FirstOrDefault(t => { return t.Name == StaticService.CacheService.Current.DomainType.ToString(); }).IsChecked = true;
            LocalClientService.SetThemeColors(UserInfo.UserName.ToLower(), StaticService.CacheService.Current.DomainType, colors.ToList());
            // The returned name is the same domain-type string that was just checked.
            return colors.FirstOrDefault(T => { return T.StyleName == themeName; }).ColorNames.FirstOrDefault(t => { return t.Name == StaticService.CacheService.Current.DomainType.ToString(); }).Name;
        }
        #endregion


        /// <summary>
        /// 消息接受初始化
        /// </summary>
        private void InitEventAggs()
        {
            // Each message name is bound to a handler with this view model as the receiver, so
            // names must match the strings senders use exactly.
            MessageReceiver.MessageReceive(this, "ShowMessageInfo", ShowMessageInfoAction);
            MessageReceiver.MessageReceive(this, "ShowEnsureMessageInfo", ShowEnsureMessageInfo);
            MessageReceiver.MessageReceive(this, "ConfirmMessageInfo", ConfirmMessageInfoAction);
            MessageReceiver.MessageReceive(this, "SetEnableAni", SetEnableAniAction);
            MessageReceiver.MessageReceive(this, "SetTheme", SetThemeAction);
            MessageReceiver.MessageReceive(this, "SetThemeColor", SetThemeColorAction);
            MessageReceiver.MessageReceive(this, "ShowSetting", ShowSettingAction);
            MessageReceiver.MessageReceive(this, "ShowModifyPassword", ShowModifyPasswordAction);
            MessageReceiver.MessageReceive(this, "ShowSetLang", ShowSetLangAction);
            MessageReceiver.MessageReceive(this, "ShowChatAddress", ShowChatAddressAction);
            MessageReceiver.MessageReceive(this, "ShowAddMemory", ShowAddMemoryAction);
            MessageReceiver.MessageReceive(this, "ShowAboutTELBEZO", ShowAboutTELBEZOAction);
            MessageReceiver.MessageReceive(this, "UpdateTranslateStatus", UpdateTranslateStatusAction);
            MessageReceiver.MessageReceive(this, "UpdateTranslateFileType", UpdateTranslateFileTypeAction);
            MessageReceiver.MessageReceive(this, "UpdateTranslatePercent", UpdateTranslatePercentAction);
            MessageReceiver.MessageReceive(this, "UpdateTranslateFileName", UpdateTranslateFileNameAction);
            MessageReceiver.MessageReceive(this, "UpdateFlags", UpdateFlagsAction);
            MessageReceiver.MessageReceive(this, "CloseFirstMemory", CloseFirstMemoryAction);
            MessageReceiver.MessageReceive(this, "ToFailedLogin", ToFailedLoginAction);

            // The argument is ignored and only CanExitAction runs.
            MessageReceiver.MessageReceive(this, "ClientManager_DisConnected", (Arg) => { CanExitAction(); });
            MessageReceiver.MessageReceive(this, "UpdateLangMenus", async (Arg) =>
            {
                // Arg carries the new UI language, which is saved for the current user before the
                // menus are rebuilt in connected mode.
                SetUILang(StaticService.CacheService.Current.User.UserName.ToLower(), Arg.ToString());
                await InitContextMenu(false);
                SetNotifyMenus(false);
                UpdateFlagsAction(null);
                // Assigns TranslateMode its own value so that its setter runs again after the
                // language change.
                StaticService.CacheService.Current.TranslateMode = StaticService.CacheService.Current.TranslateMode;
            });
            MessageReceiver.MessageReceive(this, "UpdateUserConfigrations", (Arg) => { UpdateUserCfg(Arg); });
            MessageReceiver.MessageReceive(this, "UpdateMenuDoubleLang", (Arg) =>
            {
                // The menu is found by its Tag text; if no menu has that tag, the handler is given
                // null.
                var DoubleLangMenus = Menus.FirstOrDefault(T => { return T.Tag.ToString() == "doublelang"; });
                HandleDoubleLangMenus(DoubleLangMenus);
            });
            MessageReceiver.MessageReceive(this, "UpdateMenuTranslateMode", (Arg) =>
            {
                var TranslateModeMenus = Menus.FirstOrDefault(T => { return T.Tag.ToString() == "translatemode"; });
                HandleTranslateModeMenus(TranslateModeMenus);
            });
            MessageReceiver.MessageReceive(this, "UpdateUserImageTransparent", async (Arg) =>
            {
                await InitContextMenu(false);
                SetNotifyMenus(false);
            });
            MessageReceiver.MessageReceive(this, "ClientServerFinished", (Arg) =>
            {
                // Only sets the flag and does nothing with the argument, as the next handler also
                // does for IsUpdateConnecting.
                IsClientConnecting = true;
            });
            MessageReceiver.MessageReceive(this, "UpdateServerFinished", (Arg) => { IsUpdateConnecting = true; });
            // The argument is later parsed as a bool, so senders must pass text such as "True" or
            // "False".
            MessageReceiver.MessageReceive(this, "NetDisConnected", (Arg) => { ChangeDisConnected(Arg); });
            MessageReceiver.MessageReceive(this, "LoginAction", (Arg) =>
            {
                // ReConnected is set before LoginAction runs, so the flag is already true while
                // login executes.
                ReConnected = true;
                LoginAction();
            });


            MessageReceiver.MessageReceive(this, "ChangeSourceLang", (Arg) =>
            {
                // Arg is a language code matched against LangCode; the command gets null if no
                // flag has that code.
                var lang = FlagLists.FirstOrDefault(f => { return f.LangCode == Arg.ToString(); });
                ChangeLeftLangCommand.Execute(lang);
            });

            MessageReceiver.MessageReceive(this, "PlaySound", (Arg) =>
            {
                LocalClientService.PlaySound();
            });

            MessageReceiver.MessageReceive(this, "ShowSplitTranslated", (Arg) =>
            {
                SplitTranslatedFileName = Arg.ToString();
                // The flag is only set when it is false, and a fresh UISplitModel replaces the
                // earlier split state for the new file.
                if (!ShowSplitTranslatedInfo) { ShowSplitTranslatedInfo = true; }
                SplitFileModel = new UISplitModel();
            });
        }

        /// <summary>
        /// 处理链接如果链接断开之后的一些处理，如菜单操作
        /// </summary>
        private async void ChangeDisConnected(object Arg)
        {
            // The palette manager is read from the first merged resource dictionary under the key
            // "paletteManager", so other code reading that resource sees the same IsDisConnected
            // value.
            var PaletteManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;
            // bool.Parse accepts "True" or "False" in any letter case; any other text throws
            // before the menus are touched.
            PaletteManager.IsDisConnected = bool.Parse(Arg.ToString());
            await InitContextMenu(PaletteManager.IsDisConnected);
            // Without the dock window, the notify menus are built by SetNotifyMenus; otherwise
            // they are replaced with the not-logged-in set from LocalClientService for the same
            // connection state.
            if (StaticService.CacheService.Current.ViewProcess == StaticService.CurrentViewProcess.NoDockWindow)
            {
                SetNotifyMenus(PaletteManager.IsDisConnected);
            }
            else
            {
                NotifyMenus = new ObservableCollection<MenuInfoVModel>(LocalClientService.GetUnLoginNotifyMenus(PaletteManager.IsDisConnected));
            }
        }
    }
}
