/*
 * Runs the sign-in flow for the login view model and the setup that follows a successful login.
 * LoginAction blocks a second login, caches a clone of the entered user, picks a UI language and
 * sends the request. It then loads the first memory and the domains, and rewrites the stored
 * per-user configurations so only the current user is marked as the recent login. Last, it applies
 * the returned logo, the user data, the tray menus and the context menus. The islogining field
 * stops overlapping logins, and ReConnected decides whether loaded notifications are sent again
 * and whether the UI switches to its logged-in layout.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.Controls.Themes;
using Client.EntityModels.Login;
using Client.EntityModels.Menu;
using Client.MapModels;
using Client.Service.StaticService;
using Core.ClientService.Client;
using Core.ClientService.DataContract;
using Core.ClientService.Model;
using Lib.Log;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : Client.Common.ViewModel.ViewModelBase
    {
        /// <summary>
        /// Saves the flag list first, then refreshes the left and right flags. It then copies their
        /// language codes and the full list into the current user's configuration and broadcasts
        /// the mapped entity.
        /// </summary>
        private async Task SaveFlags()
        {
            await this.LocalClientService.SaveUserFlags(this.FlagLists.Select(T => FlagInfoMapper.MapVmodelToEntity(T)).ToList());
            this.HandleLRFlag();

            // The stored configuration is looked up by the lower-cased user name.
            UserConfigurationVModel config = this.LocalClientService.GetUserConfiguration((Y, K) => Y == this.UserInfo.UserName.ToLower());
            config.SoureLangCode = this.LeftFlag.LangCode;
            config.TargetLangCode = this.RightFlag.LangCode;
            // Only the language codes are kept, in the same order as FlagLists.
            config.Flags = this.FlagLists.Select(T => T.LangCode).ToList();
            MessageBase.NotifyObject("UpdateUserConfigrations", UserConfigurationMapper.MapVmodelToEntity(config));
        }

        /// <summary>
        /// Entry point of the login command. It returns nothing to await, so callers cannot observe
        /// when it finishes or whether it failed.
        /// </summary>
        private async void LoginAction()
        {
            UserInfoVModel user = this.UserInfo;
            // Ignores a call while a login is pending or when no user name was entered. Nothing is
            // cached or sent in that case.
            if (this.islogining || string.IsNullOrEmpty(user.UserName))
            {
                return;
            }

            CacheService.Current.User = Client.Common.Base.Extensions.Clone(this.UserInfo);
            string uiLang = this.HandleUILang(user);
            // The request and this log line send only the language part of the code: "ko-KR"
            // becomes "ko". HandleUILang returns one of three hyphenated codes, so index 0 is
            // always present.
            Log.Info(string.Format("LoginAsync->{0},{1},{2},{3}", user.UserName, CacheService.Current.DomainType, uiLang.Split('-')[0], CountryBase.CountryRegion), null);
            // Set before the await, so a repeated click during the request is stopped by the guard
            // above.
            this.islogining = true;

            // The failure callback reports the failure and clears islogining so the user can try
            // again.
            ClientLoginResult loginret = await AsyncExtessions.ExecuteRequestAsync<ClientLoginResult>(
                this,
                ClientManager.LoginAsync(user.UserName, user.Password, LoginApp.TELBEZO, CacheService.Current.DomainType, uiLang.Split('-')[0]),
                () =>
                {
                    this.LoginFailed();
                    this.islogining = false;
                },
                false,
                true);

            // Cleared again after the request so later logins are not blocked.
            this.islogining = false;
            // Float-window mode set here is read later: LoginSuccessed keeps ReConnected only in
            // this mode, and InitContextMenu wires menu commands only in it.
            CacheService.Current.ViewProcess = CurrentViewProcess.FloatWindow;
            // Domains are fetched before the configuration update. That update's new-user branch
            // reads the first entry of the cached domain list.
            await this.CallFirstMemory();
            this.GetDomains();
            await this.UpdateUserConfigraution();
            this.ShowFirstMemory = false;
            this.IsFirstMemoryShow = false;

            // On reconnect, the loaded notifications are sent again. AddMemoryLoaded gets false
            // and FirstMemoryLoaded gets true.
            if (this.ReConnected)
            {
                MessageBase.Notify("SettingLoaded", "");
                MessageBase.Notify("SetLangLoaded", "");
                MessageBase.Notify("ModifyPasswordLoaded", "");
                MessageBase.Notify("SetChatAddressLoaded", "");
                MessageBase.Notify("SetMemoriesAndFilesLoaded", "");
                MessageBase.NotifyObject("AddMemoryLoaded", false);
                MessageBase.NotifyObject("FirstMemoryLoaded", true);
            }

            // The logo is applied before LoginSuccessed builds the tray name and menus.
            this.HandleLogo(loginret);
            await this.LoginSuccessed(user);
            await this.InitContextMenu(false);
        }

        /// <summary>
        /// A null logo leaves the current icons and icon type unchanged. Otherwise one decoded
        /// image is shared by all three icon slots and the icon type becomes Custom.
        /// </summary>
        private void HandleLogo(ClientLoginResult loginret)
        {
            byte[] logo = loginret.Logo;
            if (logo != null)
            {
                BitmapImage image = ByteArrayToBitmapImage(logo);
                CacheService.Current.IIcon = image;
                CacheService.Current.IIconM = image;
                CacheService.Current.IIconA = image;
                CacheService.Current.IconType = IconType.Custom;
            }
        }

        public static BitmapImage ByteArrayToBitmapImage(byte[] array)
        {
            using (MemoryStream stream = new MemoryStream(array))
            {
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // OnLoad makes EndInit read the whole stream, so the image still works after the
                // using block disposes the MemoryStream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                // A frozen BitmapImage is read-only and can be used from threads other than the
                // one that created it.
                image.Freeze();
                return image;
            }
        }

        /// <summary>
        /// Reads a whole file into an array sized to the file length, using a single Read call.
        /// </summary>
        public byte[] GetPictureData(string imagepath)
        {
            FileStream stream = new FileStream(imagepath, FileMode.Open);
            byte[] data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);
            stream.Close();
            return data;
        }

        /// <summary>
        /// Uses the stored UILang, or the cached special language when the user has no
        /// configuration.
        /// </summary>
        private string HandleUILang(UserInfoVModel user)
        {
            UserConfigurationVModel config = this.LocalClientService.GetUserConfiguration((y, k) => k.UserName.ToLower() == user.UserName.ToLower());
            string lang = config == null ? CacheService.Current.SepicalLang : config.UILang;
            // Any value outside the three supported codes, including null, falls back by region.
            // For example, "ja-JP" becomes "ko-KR" in South Korea and "zh-CN" everywhere else.
            if (lang != "zh-CN" && lang != "ko-KR" && lang != "en-US")
            {
                if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
                {
                    lang = "ko-KR";
                }
                else
                {
                    lang = "zh-CN";
                }
            }

            return lang;
        }

        /// <summary>
        /// Blocks until the domain request completes and discards its value, so only the service's
        /// side effects matter here.
        /// </summary>
        private void GetDomains()
        {
            _ = this.LocalClientService.GetAllDomains().Result;
        }

        /// <summary>
        /// Runs on a thread-pool thread. It first clears RecentLogin on every stored configuration,
        /// then marks only the current user's entry. If the user has no entry, a new one is built.
        /// </summary>
        private Task UpdateUserConfigraution()
        {
            return Task.Run(() =>
            {
                List<UserConfigurationVModel> configs = this.LocalClientService.GetAllUserConfigurations(null);
                configs.ForEach(U =>
                {
                    U.RecentLogin = false;
                    this.LocalClientService.SetUserConfiguration(U.UserName.ToLower(), UserConfigurationMapper.MapVmodelToEntity(U));
                });

                UserConfiguration currentConfig = new UserConfiguration();
                // Both sides are lower-cased, so "UserA" matches a stored "usera".
                if (configs.Any(user => user.UserName.ToLower() == this.UserInfo.UserName.ToLower()))
                {
                    currentConfig = UserConfigurationMapper.MapVmodelToEntity(configs.First(T => T.UserName.ToLower() == this.UserInfo.UserName.ToLower()));
                    currentConfig.IsRemenbered = this.UserInfo.IsRememberPw;
                    currentConfig.RecentLogin = true;
                    currentConfig.DesPassword = this.UserInfo.Password;
                    // An active special language overrides the stored UI language.
                    if (CacheService.Current.IsSepicalLang)
                    {
                        currentConfig.UILang = CacheService.Current.SepicalLang;
                    }

                    this.LocalClientService.SetUserConfiguration(this.UserInfo.UserName.ToLower(), currentConfig);
                    this.LocalClientService.EnableIsImage(currentConfig.EnableTransImage);
                    // Resources belong to the UI thread, so the opacity change is marshalled there
                    // from this background task. The first merged dictionary must hold the
                    // "paletteManager" entry.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        (Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager).ImageOpacity = currentConfig.ImageOpacity;
                    });
                    // Skips the default-building path below.
                    return;
                }

                // No stored configuration for this user, so the empty instance is filled with
                // defaults.
                this.HandleNullConfigraution(currentConfig);
            });
        }

        /// <summary>
        /// Fills a new configuration with defaults and stores it under the user name. The theme
        /// list, the default flag list and the cached domains must be non-empty, and at least two
        /// default flags must exist, or First throws.
        /// </summary>
        private void HandleNullConfigraution(UserConfiguration currentConfig)
        {
            currentConfig.UserName = this.UserInfo.UserName.ToLower();
            currentConfig.DesPassword = this.UserInfo.Password;

            List<UserConfigurationVModel> configs = this.LocalClientService.GetAllUserConfigurations(null);
            if (configs.Count != 0)
            {
                configs.ForEach(cg =>
                {
                    cg.RecentLogin = false;
                    this.LocalClientService.SetUserConfiguration(cg.UserName.ToLower(), UserConfigurationMapper.MapVmodelToEntity(cg));
                });
            }

            currentConfig.IsRemenbered = this.UserInfo.IsRememberPw;
            currentConfig.RecentLogin = true;

            List<StyleToColor> themes = this.LocalClientService.GetThemes();
            // The first theme becomes the active one.
            currentConfig.ThemeName = themes.First().StyleName;
            currentConfig.Themes = themes.Select(th => th.StyleName).ToList();
            currentConfig.ColorName = CacheService.Current.DomainType.ToString();
            currentConfig.Colors = new Dictionary<string, List<string>>();
            // Maps each theme's name to its color names. Add throws if two themes share a style
            // name.
            themes.ForEach(theme =>
            {
                currentConfig.Colors.Add(theme.StyleName, themes.First(t => t.StyleName == theme.StyleName).ColorNames.Select(p => p.Name).ToList());
            });
            currentConfig.ImageOpacity = 1d;

            List<FlagInfo> flags = this.LocalClientService.GetDefaultFlags().Result;
            currentConfig.Flags = flags.Select(t => t.LangCode).ToList();
            currentConfig.SoureLangCode = flags.First().LangCode;
            // The first default flag becomes the source and the second the target. With flags [zh,
            // en, ko], source is zh and target is en.
            currentConfig.TargetLangCode = flags.Skip(1).First().LangCode;
            currentConfig.DomainType = CacheService.Current.DomainType.ToString();

            // If the first domain has child domains, the first child's id is used. When Domains is
            // null or empty, the domain's own id is used.
            Domain domain = CacheService.Current.AllDomains.First();
            if (domain.Domains == null)
            {
                currentConfig.MemoryDomainTypeID = domain.Id.ToString();
            }
            else if (domain.Domains.Count != 0)
            {
                currentConfig.MemoryDomainTypeID = domain.Domains[0].Id.ToString();
            }
            else
            {
                currentConfig.MemoryDomainTypeID = domain.Id.ToString();
            }

            this.LocalClientService.SaveExtend(currentConfig, false);
            // The export path is taken after SaveExtend has processed the configuration.
            this.UserConfig.ExportPath = currentConfig.TranslateFilePath;
            this.LocalClientService.SetUserConfiguration(this.UserInfo.UserName, currentConfig);
        }

        /// <summary>
        /// Builds the tray title, reloads the flags, applies the stored configuration and rebuilds
        /// the tray menus. It then either switches the UI to the logged-in layout or, on reconnect,
        /// only clears ReConnected.
        /// </summary>
        private async Task LoginSuccessed(UserInfoVModel user)
        {
            // For example, this produces "ProjectName : usera (Version:X)", where X is the cached
            // domain type.
            this.NotifyName = CacheService.Current.ProjectName + " : " + user.UserName + " (Version:" + CacheService.Current.DomainType.ToString() + ")";
            this.LocalClientService.IsFlagsChanged();
            await this.LocalClientService.GetAllFlags();
            await this.UpdateFlags();

            Log.Info("GetUserConfiguration 1", null);
            UserConfigurationVModel config = this.LocalClientService.GetUserConfiguration((y, k) => k.UserName.ToLower() == user.UserName.ToLower());
            Log.Info("GetUserConfiguration 2", null);
            if (config != null)
            {
                this.SetUserData(config);
            }

            this.SetNotifyMenus(false);

            // Outside float-window mode a reconnect is treated as a fresh login, so the UI change
            // below runs.
            if (CacheService.Current.ViewProcess != CurrentViewProcess.FloatWindow)
            {
                this.ReConnected = false;
            }

            // Both branches leave ReConnected false for the next login.
            if (!this.ReConnected)
            {
                this.ChangeLoginSuccessedUIModel();
            }
            else
            {
                this.ReConnected = false;
            }
        }

        /// <summary>
        /// Writes language info only when the service has none for this user. The call blocks on
        /// the task result.
        /// </summary>
        private void AddLangInfo(UserInfoVModel user)
        {
            if (this.LocalClientService.GetDomainUserInfo(user.UserName).Result == null)
            {
                // The two-letter name of the current culture is stored, for example "en" for
                // en-US.
                string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                VersionModel version = new VersionModel() { UILanguage = language };
                _ = this.LocalClientService.SetDomainUserInfo(user.UserName, version).Result;
            }
        }

        /// <summary>
        /// Asks the service for the theme colors of the cached user, keyed by lower-cased name and
        /// domain type. The return value is not used here.
        /// </summary>
        private void GetCurrentThemColor()
        {
            this.LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType);
        }

        /// <summary>
        /// Replaces NotifyMenus with the service's list and attaches commands by tag. Exit tags
        /// call CanExitAction, show tags bring up the main or float window, and "sys1" wires its
        /// "set1" and "changepw1" children.
        /// </summary>
        private void SetNotifyMenus(bool isdisconnected = false)
        {
            this.NotifyMenus = new ObservableCollection<MenuInfoVModel>(this.LocalClientService.GetLginedNotifyMenus(isdisconnected));
            // The items are iterated through a List copy. A return inside the lambda moves on to
            // the next menu item.
            this.NotifyMenus.ToList().ForEach(menu =>
            {
                string tag = menu.Tag.ToString();
                if (tag == "exit1" || tag == "exit0")
                {
                    menu.ActionCommand = new RelayCommand(OBJ => this.CanExitAction());
                    return;
                }

                if (tag == "show1" || tag == "show0")
                {
                    menu.ActionCommand = new RelayCommand(OBJ =>
                    {
                        // While the first-memory selection is showing, show, settings and password
                        // actions are refused with a message.
                        if (this.IsFirstMemoryShow)
                        {
                            MessageBase.Info(LanguageManager.Lang.StringMsg_SelectMemoryLib, null, MessageType.Info);
                            return;
                        }

                        if (CacheService.Current.ViewProcess == CurrentViewProcess.MainWindow)
                        {
                            // A minimized main window is maximized. A window in any other state is
                            // left unchanged.
                            if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                            {
                                Application.Current.MainWindow.WindowState = WindowState.Maximized;
                            }
                        }
                        else
                        {
                            MessageBase.NotifyObject("ShowOrHideFloatWindow", true);
                        }
                    });
                    return;
                }

                // Children are looked up with FirstOrDefault, so a missing child leaves that item
                // without a command.
                if (tag == "sys1")
                {
                    MenuInfoVModel setting = menu.Items.FirstOrDefault(T => T.Tag.ToString() == "set1");
                    if (setting != null)
                    {
                        setting.ActionCommand = new RelayCommand(obj =>
                        {
                            if (this.IsFirstMemoryShow)
                            {
                                MessageBase.Info(LanguageManager.Lang.StringMsg_SelectMemoryLib, null, MessageType.Info);
                                return;
                            }

                            this.ShowSettingCommand.Execute(null);
                        });
                    }

                    MenuInfoVModel changePassword = menu.Items.FirstOrDefault(T => T.Tag.ToString() == "changepw1");
                    if (changePassword != null)
                    {
                        changePassword.ActionCommand = new RelayCommand(obj =>
                        {
                            if (this.IsFirstMemoryShow)
                            {
                                MessageBase.Info(LanguageManager.Lang.StringMsg_SelectMemoryLib, null, MessageType.Info);
                                return;
                            }

                            this.ShowModifyPassCommand.Execute(null);
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Rebuilds Menus and MainMenus from the service's context-menu items. Commands are
        /// attached only in float-window mode.
        /// </summary>
        public async Task InitContextMenu(bool isdiconnected = false)
        {
            List<MenuInfo> items = await this.LocalClientService.GetContextMenuItems();
            if (this.Menus != null)
            {
                // The old collection is cleared before replacement, so a view still bound to it
                // sees it empty.
                this.Menus.Clear();
            }

            // Connected mode keeps every item. Disconnected mode keeps only the "exit" and
            // "openPath" items.
            if (!isdiconnected)
            {
                this.Menus = new ObservableCollection<MenuInfoVModel>(items.Select(T => MenuInfoMapper.MapEntityToVModel(T)));
                // MainMenus is Menus without the "mymemory" and "historyfile" items.
                this.MainMenus = new ObservableCollection<MenuInfoVModel>(this.Menus.Where(T => T.Tag.ToString() != "mymemory" && T.Tag.ToString() != "historyfile").ToList());
            }
            else
            {
                List<MenuInfo> filtered = items.Where(m => m.Tag.ToString() == "exit" || m.Tag.ToString() == "openPath").ToList();
                this.Menus = new ObservableCollection<MenuInfoVModel>(filtered.Select(T => MenuInfoMapper.MapEntityToVModel(T)));
                this.MainMenus = new ObservableCollection<MenuInfoVModel>(this.Menus.Where(T => T.Tag.ToString() != "mymemory" && T.Tag.ToString() != "historyfile").ToList());
            }

            if (CacheService.Current.ViewProcess == CurrentViewProcess.FloatWindow)
            {
                await this.SetMenuCommand();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Each known tag is looked up in Menus with FirstOrDefault,
        /// and the result is passed with its null check to TrueAction along with that item's setup
        /// method.
        /// </summary>
        private Task SetMenuCommand()
        {
            return Task.Run(() =>
            {
                // Without a loaded user configuration no menu command is wired, and InitializeMenu
                // is not called.
                if (this.userConfig == null)
                {
                    return;
                }

                MenuInfoVModel chat = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "chat");
                if (chat != null)
                {
                    chat.ActionCommand = new RelayCommand(obj => this.LocalClientService.HandleChatAddress());
                }

                MenuInfoVModel translatemode = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "translatemode");
                CodeExtessions.TrueAction(translatemode != null, () => this.SetTranslateModeMenu(translatemode));

                MenuInfoVModel more = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "account");
                CodeExtessions.TrueAction(more != null, () => this.SetAccountMenu(more));

                MenuInfoVModel uiLang = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "uilang");
                CodeExtessions.TrueAction(uiLang != null, () => this.SetUILangMenu(uiLang));

                MenuInfoVModel themeColor = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "themeColor");
                CodeExtessions.TrueAction(themeColor != null, () => this.SetThemeColorMenu(themeColor));

                MenuInfoVModel openPath = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "openPath");
                CodeExtessions.TrueAction(openPath != null, () => this.SetOpenPathMenu(openPath));

                MenuInfoVModel setLang = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "langsetting");
                CodeExtessions.TrueAction(setLang != null, () => this.SetLangSettingMenu(setLang));

                MenuInfoVModel memory = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "mymemory");
                CodeExtessions.TrueAction(memory != null, () => this.SetMemoryMenu(memory));

                MenuInfoVModel myFile = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "historyfile");
                CodeExtessions.TrueAction(myFile != null, () => this.SetHistoryFileMenu(myFile));

                MenuInfoVModel sys = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "sys");
                CodeExtessions.TrueAction(sys != null, () => this.SetSystemMenu(sys));

                MenuInfoVModel help = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "help");
                CodeExtessions.TrueAction(help != null, () => this.SetHelpMenu(help));

                MenuInfoVModel hide = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "hide");
                CodeExtessions.TrueAction(hide != null, () => this.SetHideMenu(hide));

                MenuInfoVModel doublelang = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "doublelang");
                CodeExtessions.TrueAction(doublelang != null, () => this.SetDoubleLangMenu(doublelang));

                MenuInfoVModel exit = this.Menus.FirstOrDefault(T => T.Tag.ToString() == "exit");
                CodeExtessions.TrueAction(exit != null, () => this.SetExitMenu(exit));
                // Called once, after every tagged item has been looked up and handed to its setup
                // method.
                this.InitializeMenu();
            });
        }
    }
}
