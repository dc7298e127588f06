/*
 * Wires click commands and initial check marks onto the login window's menu items. Each group's
 * children are found by exact Tag text, and the current user's stored configuration decides which
 * translate mode, UI language and bilingual option start checked. The assigned RelayCommands keep
 * check marks exclusive, save or broadcast the new setting through the local service or
 * MessageBase notifications, and for logout and language changes first await a server proxy call.
 * All of this runs only when SettingMenu.Items is non-null. The more, uiLang and sys groups are
 * each guarded on their own, while the doublelang items are used without checks. Each handler
 * captures a configuration object loaded here, so every later click changes that same instance.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Service;
using Client.Service.WcfService;
using Core.ClientService.Client;
using System;
using System.IO;
using System.Linq;
using StaticService = Client.Service.StaticService;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
        /// <summary>
        /// Called with the menu view models already built, since every group field is dereferenced
        /// directly.
        /// </summary>
        private void InitializeMenu()
        {
            if (this.SettingMenu.Items != null)
            {
                // Each child's Tag is converted with ToString before an exact, case-sensitive
                // comparison, so every item in the group needs a non-null Tag.
                MenuInfoVModel translatemode = this.SettingMenu.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                {
                    return T.Tag.ToString() == "translatemode";
                });
                if (translatemode?.Items != null)
                {
                    MenuInfoVModel exactmode = translatemode.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "exactmode";
                    });
                    MenuInfoVModel normalmode = translatemode.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "normalmode";
                    });
                    // Finds the configuration whose key equals the logged-in user name, ignoring
                    // case by lowering both sides; the two mode handlers below capture this
                    // instance.
                    UserConfigurationVModel userConfig = this.LocalClientService.GetUserConfiguration((string Y, UserConfiguration K) => Y.ToLower() == this.UserInfo.UserName.ToLower());
                    // The TranslateMode value stored in ExtendInfo is parsed by name into the
                    // enum; Enum.Parse throws if the text names no member, for example "exactmode"
                    // gives TranslateMode.exactmode.
                    StaticService.TranslateMode selectmodelinfo = (StaticService.TranslateMode)Enum.Parse(typeof(StaticService.TranslateMode), this.GetExtendInfo(userConfig.ExtendInfo, "TranslateMode").ToString());
                    // Matches by lowercase substring rather than equality: enum value exactmode
                    // becomes "exactmode", which is found in the tag "exactmode" but not in
                    // "normalmode".
                    MenuInfoVModel selectedMode = translatemode.Items.FirstOrDefault(delegate (MenuInfoVModel t)
                    {
                        return t.Tag.ToString().ToLower().Contains(selectmodelinfo.ToString().ToLower());
                    });
                    // Only sets the match; other items keep whatever IsChecked they were created
                    // with.
                    if (selectedMode != null)
                    {
                        selectedMode.IsChecked = true;
                    }
                    if (exactmode != null)
                    {
                        // Each handler sets both check marks so only one mode shows as selected,
                        // then stores the choice in userConfig through the local service.
                        exactmode.ActionCommand = new RelayCommand(delegate (object obj)
                        {
                            normalmode.IsChecked = false;
                            exactmode.IsChecked = true;
                            this.LocalClientService.SaveTranslateMode(userConfig, StaticService.TranslateMode.exactmode);
                        });
                        normalmode.ActionCommand = new RelayCommand(delegate (object obj)
                        {
                            normalmode.IsChecked = true;
                            exactmode.IsChecked = false;
                            this.LocalClientService.SaveTranslateMode(userConfig, StaticService.TranslateMode.normalmode);
                        });
                    }
                }
                // Items in the more group are optional, so each handler is attached only if its
                // tag is found.
                if (this.more.Items != null)
                {
                    MenuInfoVModel aboutMenu = this.more.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "about";
                    });
                    MenuInfoVModel logoutMenu = this.more.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "logout";
                    });
                    if (aboutMenu != null)
                    {
                        // Sends the about notification with an empty payload; this handler does no
                        // other work.
                        aboutMenu.ActionCommand = new RelayCommand(delegate (object obj)
                        {
                            MessageBase.Notify("ShowAboutTELBEZO", "");
                        });
                    }
                    if (logoutMenu != null)
                    {
                        // The handler is async, so the Restart notification is raised only after
                        // the logout request awaited through ExecuteRequestAsync has finished.
                        logoutMenu.ActionCommand = new RelayCommand(async delegate (object obj)
                        {
                            await this.ExecuteRequestAsync(ClientManager.Proxy.LogoutAsync(), null, true, true);
                            MessageBase.Notify("Restart", "");
                        });
                    }
                }
                if (this.uiLang.Items != null)
                {
                    MenuInfoVModel uilangzh = this.uiLang.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "zh-CN";
                    });
                    MenuInfoVModel uilangko = this.uiLang.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "ko-KR";
                    });
                    MenuInfoVModel uilangen = this.uiLang.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "en-US";
                    });
                    // Loads the user's configuration again with the same case-insensitive name
                    // match; the three language handlers capture this object.
                    UserConfigurationVModel userConfig = this.LocalClientService.GetUserConfiguration((string x, UserConfiguration y) => x.ToLower() == this.UserInfo.UserName.ToLower());
                    // The stored UILang must match the full tag exactly, for example "ko-KR".
                    MenuInfoVModel selectedLang = this.uiLang.Items.FirstOrDefault((MenuInfoVModel T) => T.Tag.ToString() == userConfig.UILang);
                    if (selectedLang != null)
                    {
                        selectedLang.IsChecked = true;
                    }
                    if (uilangzh != null)
                    {
                        // The three language handlers follow one sequence: tell the server the
                        // language, clear every check mark, check the chosen item, record its tag
                        // and publish the change.
                        uilangzh.ActionCommand = new RelayCommand(async delegate (object obj)
                        {
                            string tempLang = this.LocalClientService.GetUserConfiguration((string t, UserConfiguration u) => this.IsExistUserConfiguration(t)).UILang;
                            // Only the part before the first hyphen goes to the server, so the tag
                            // "zh-CN" sends "zh". The completion callback is empty.
                            await this.ExecuteRequestAsync(ClientManager.Proxy.SetLanguageAsync(uilangzh.Tag.ToString().Split(new char[]
                            {
                                '-'
                            })[0]), delegate
                            {
                            }, false, true);
                            // ToList takes a snapshot of the items, and every check mark is
                            // cleared before the chosen one is set, so the group acts like radio
                            // buttons.
                            this.uiLang.Items.ToList<MenuInfoVModel>().ForEach(delegate (MenuInfoVModel t)
                            {
                                t.IsChecked = false;
                            });
                            uilangzh.IsChecked = true;
                            // UILang keeps the full tag such as "zh-CN", unlike the short code
                            // sent to the server.
                            userConfig.UILang = uilangzh.Tag.ToString();
                            // UpdateLangMenus receives the new tag as its payload; the callback
                            // then publishes the changed userConfig under UpdateUserConfigrations.
                            MessageBase.NotifyCallBack("UpdateLangMenus", delegate ()
                            {
                                MessageBase.NotifyObject("UpdateUserConfigrations", userConfig);
                            }, userConfig.UILang);
                        });
                    }
                    if (uilangko != null)
                    {
                        // Same sequence as the Chinese item, sending "ko" to the server and
                        // storing "ko-KR".
                        uilangko.ActionCommand = new RelayCommand(async delegate (object obj)
                        {
                            string tempLang = this.LocalClientService.GetUserConfiguration((string t, UserConfiguration u) => this.IsExistUserConfiguration(t)).UILang;
                            await this.ExecuteRequestAsync(ClientManager.Proxy.SetLanguageAsync(uilangko.Tag.ToString().Split(new char[]
                            {
                                '-'
                            })[0]), delegate
                            {
                            }, false, true);
                            this.uiLang.Items.ToList<MenuInfoVModel>().ForEach(delegate (MenuInfoVModel t)
                            {
                                t.IsChecked = false;
                            });
                            uilangko.IsChecked = true;
                            userConfig.UILang = uilangko.Tag.ToString();
                            MessageBase.NotifyCallBack("UpdateLangMenus", delegate ()
                            {
                                MessageBase.NotifyObject("UpdateUserConfigrations", userConfig);
                            }, userConfig.UILang);
                        });
                    }
                    if (uilangen != null)
                    {
                        // Same sequence again, sending "en" to the server and storing "en-US".
                        uilangen.ActionCommand = new RelayCommand(async delegate (object obj)
                        {
                            string tempLang = this.LocalClientService.GetUserConfiguration((string t, UserConfiguration u) => this.IsExistUserConfiguration(t)).UILang;
                            await this.ExecuteRequestAsync(ClientManager.Proxy.SetLanguageAsync(uilangen.Tag.ToString().Split(new char[]
                            {
                                '-'
                            })[0]), delegate
                            {
                            }, false, true);
                            this.uiLang.Items.ToList<MenuInfoVModel>().ForEach(delegate (MenuInfoVModel t)
                            {
                                t.IsChecked = false;
                            });
                            uilangen.IsChecked = true;
                            userConfig.UILang = uilangen.Tag.ToString();
                            MessageBase.NotifyCallBack("UpdateLangMenus", delegate ()
                            {
                                MessageBase.NotifyObject("UpdateUserConfigrations", userConfig);
                            }, userConfig.UILang);
                        });
                    }
                }
                // The theme color, set-language and exit items call instance methods directly
                // rather than inline handlers.
                this.themeColor.ActionCommand = new RelayCommand(new Action<object>(this.OnChangeThemeColor));
                // Opens the last translated file only when a file name is cached, the item is
                // enabled, and both its directory and the file exist; otherwise the click does
                // nothing.
                this.openPath.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    if (!string.IsNullOrEmpty(StaticService.CacheService.Current.TransFileName) && !this.openPath.Disabled)
                    {
                        if (System.IO.Directory.Exists(Path.GetDirectoryName(StaticService.CacheService.Current.TransFileName)) && File.Exists(StaticService.CacheService.Current.TransFileName))
                        {
                            Client.Service.WcfService.LocalClientService.OpenTransletedFile(StaticService.CacheService.Current.TransFileName, true);
                            return;
                        }
                    }
                });
                this.setLang.ActionCommand = new RelayCommand(new Action<object>(this.ShowSetLangWindow));
                // The memory and my-file items share one notification, and the boolean payload
                // tells the receiver which view to show: true for memory, false for files.
                this.memory.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    MessageBase.NotifyObject("ShowMemoriesAndFiles", true);
                });
                this.myFile.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    MessageBase.NotifyObject("ShowMemoriesAndFiles", false);
                });
                // System items are bound by tag: set opens the hot key window, changepw starts a
                // password change, restart raises the restart notification.
                if (this.sys.Items != null)
                {
                    MenuInfoVModel setMenu = this.sys.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "set";
                    });
                    if (setMenu != null)
                    {
                        setMenu.ActionCommand = new RelayCommand(new Action<object>(this.ShowSetHotKeyWindow));
                    }
                    MenuInfoVModel changePwMenu = this.sys.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "changepw";
                    });
                    if (changePwMenu != null)
                    {
                        changePwMenu.ActionCommand = new RelayCommand(new Action<object>(this.ChangePassWord));
                    }
                    MenuInfoVModel restartMenu = this.sys.Items.FirstOrDefault(delegate (MenuInfoVModel T)
                    {
                        return T.Tag.ToString() == "restart";
                    });
                    if (restartMenu != null)
                    {
                        // Restarts through the same notification as logout but makes no server
                        // call first.
                        restartMenu.ActionCommand = new RelayCommand(delegate (object obj)
                        {
                            MessageBase.Notify("Restart", "");
                        });
                    }
                }
                // Help only shows the please-wait message with an OK button.
                this.help.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_PleaseWait, null, MessageType.OkOnly);
                });
                // Sends false to the floating window notification, which hides it.
                this.hide.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    MessageBase.NotifyObject("ShowOrHideFloatWindow", false);
                });
                // The doublelang group has no null checks, so its Items and the closedl, beforedl
                // and afterdl tags must all exist.
                MenuInfoVModel closedl = this.doublelang.Items.FirstOrDefault(delegate (MenuInfoVModel t)
                {
                    return t.Tag.ToString() == "closedl";
                });
                MenuInfoVModel beforedl = this.doublelang.Items.FirstOrDefault(delegate (MenuInfoVModel t)
                {
                    return t.Tag.ToString() == "beforedl";
                });
                MenuInfoVModel afterdl = this.doublelang.Items.FirstOrDefault(delegate (MenuInfoVModel t)
                {
                    return t.Tag.ToString() == "afterdl";
                });
                // A third lookup of the user's configuration; the bilingual handlers capture and
                // change this instance.
                UserConfigurationVModel doubleLangConfig = this.LocalClientService.GetUserConfiguration((string x, UserConfiguration y) => x.ToLower() == this.UserInfo.UserName.ToLower());
                // Off checks closedl and reports false. Before checks beforedl, and any other
                // value, After included, checks afterdl; both report true because a second
                // language is shown in either position.
                if (doubleLangConfig.DoubleLang == DoubleLangEnum.Off)
                {
                    closedl.IsChecked = true;
                    MessageBase.NotifyObject("UpdateIsDoubleLang", false);
                }
                else if (doubleLangConfig.DoubleLang == DoubleLangEnum.Before)
                {
                    beforedl.IsChecked = true;
                    MessageBase.NotifyObject("UpdateIsDoubleLang", true);
                }
                else
                {
                    afterdl.IsChecked = true;
                    MessageBase.NotifyObject("UpdateIsDoubleLang", true);
                }
                // Each bilingual handler updates the stored mode, publishes the configuration,
                // clears every check mark, checks its own item, and then reports whether bilingual
                // display is on.
                closedl.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    doubleLangConfig.DoubleLang = DoubleLangEnum.Off;
                    MessageBase.NotifyObject("UpdateUserConfigrations", doubleLangConfig);
                    this.doublelang.Items.ToList<MenuInfoVModel>().ForEach(delegate (MenuInfoVModel T)
                    {
                        T.IsChecked = false;
                    });
                    closedl.IsChecked = true;
                    MessageBase.NotifyObject("UpdateIsDoubleLang", false);
                });
                beforedl.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    doubleLangConfig.DoubleLang = DoubleLangEnum.Before;
                    MessageBase.NotifyObject("UpdateUserConfigrations", doubleLangConfig);
                    this.doublelang.Items.ToList<MenuInfoVModel>().ForEach(delegate (MenuInfoVModel T)
                    {
                        T.IsChecked = false;
                    });
                    beforedl.IsChecked = true;
                    MessageBase.NotifyObject("UpdateIsDoubleLang", true);
                });
                afterdl.ActionCommand = new RelayCommand(delegate (object obj)
                {
                    doubleLangConfig.DoubleLang = DoubleLangEnum.After;
                    MessageBase.NotifyObject("UpdateUserConfigrations", doubleLangConfig);
                    this.doublelang.Items.ToList<MenuInfoVModel>().ForEach(delegate (MenuInfoVModel T)
                    {
                        T.IsChecked = false;
                    });
                    afterdl.IsChecked = true;
                    MessageBase.NotifyObject("UpdateIsDoubleLang", true);
                });
                // Exit closes through OnCommandClose instead of raising a notification.
                this.exit.ActionCommand = new RelayCommand(new Action<object>(this.OnCommandClose));
            }
        }
    }
}
