/*
 * Refreshes the language flag list, checks after login whether the user has any memory libraries
 * and prompts for one, syncs menu check marks with the stored user configuration, and reacts to
 * translation events. Translation state is written both to this view model and to the shared
 * CacheService.Current, and the menu handlers look items up by their Tag strings. Menus and
 * MainMenus must already hold the tagged items before the file-name handler runs, because it
 * dereferences them.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.EntityModels.Enums;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Service;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Core.ClientService.Client;
using Lib.Base;
using Lib.Log;
using Microsoft.Expression.Controls;
using Newtonsoft.Json;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
        #region property

        /// <summary>
        /// The flag collection is replaced as a whole rather than edited in place, and HandleLRFlag
        /// runs only after the new list is assigned, so it sees the refreshed flags.
        /// </summary>
        public async Task UpdateFlags()
        {
            var FlagList = await this.LocalClientService.GetUserFlags();
            this.FlagLists =
                new ObservableCollection<FlagInfoVModel>(this.LocalClientService.FlagInfo4Lang(FlagList)
                    .Select(T => FlagInfoMapper.MapEntityToVModel(T)));
            this.HandleLRFlag();
        }

        #endregion

        #region request

        public async Task CallFirstMemory()
        {
            Lib.Log.Log.Info("GetMemoryLibsAsync-> login successed!");

            var result = await this.ExecuteRequestAsync(ClientManager.Proxy.GetMemoryLibsAsync(), () => { }, false, true);
            // Only an empty library list triggers the first-library flow; otherwise the menus are
            // left as they are.
            if (result.Count == 0)
            {
                Menus = new ObservableCollection<MenuInfoVModel>()
                {
                    new MenuInfoVModel()
                    {
                        Header=Client.Basic.LanguageManager.Lang.StringMsg_AddMemoryLib
                    }
                };
                // IsAddFirstMemory must be set before CallNewMemory, which branches on it to
                // choose the first-library dialog.
                IsAddFirstMemory = IsFirstMemoryShow = true;
                CallNewMemory();
            }
        }

        private void CallNewMemory()
        {
            if (IsAddFirstMemory)
            {
                // In the first-library case, declining the dialog ends the process with exit code
                // -1.
                CallFirstMemoryRequest.Raise(new CallBackNotification
                {
                    Title = Client.Basic.LanguageManager.Lang.StringWindow_FirstMemoryLib,
                    MessageTag = "FirstMemory"
                }, r => { if (r.Confirmed == false) Environment.Exit(-1); });
            }
            else
            {
                // When adding a further library, the dialog result is ignored.
                CallFirstMemoryRequest.Raise(new CallBackNotification
                {
                    Title = Client.Basic.LanguageManager.Lang.StringWindow_AddMemoryLib,
                    MessageTag = "AddMemory"
                }, r => { });
            }
        }

        #endregion

        #region method

        public bool CanExitAction()
        {
            // ret is captured by the confirm callbacks, so the value returned is whatever they
            // assigned by the time Confirm returns; it starts as true.
            bool ret = true;
            if (this.IsTranslating)
            {
                MessageBase.Confirm(Client.Basic.LanguageManager.Lang.StringMsg_ConfirmExitTELBEZOWhenTranslating, () => { MessageBase.Notify("DisposeNotify"); ret = true; }, () => { ret = false; });
            }
            else
            {
                MessageBase.Notify("DisposeNotify");
                ret = true;
            }
            return ret;
        }

        public async Task UpdateUserConfig(UserConfig UserConfig)
        {
            // The two updates run in sequence, and the common config is written only after the
            // user config update completes.
            await this.ExecuteRequestAsync(this.LocalClientService.UpdateUserConfig(UserConfig));
            await this.ExecuteRequestAsync(this.LocalClientService.SetCommonUserConfig(UserConfig));
        }

        private void HandleDoubleLangMenus(MenuInfoVModel doublelang)
        {
            // Every item is unchecked first, so at most one double-language option ends up
            // checked.
            doublelang.Items.ToList().ForEach(T => { T.IsChecked = false; });
            var open = doublelang.Items.FirstOrDefault(t => t.Tag.ToString() == "closedl");
            var before = doublelang.Items.FirstOrDefault(t => t.Tag.ToString() == "beforedl");
            var after = doublelang.Items.FirstOrDefault(t => t.Tag.ToString() == "afterdl");

            // The configuration entry is matched on the lower-cased current user name.
            var userinfo = this.LocalClientService.GetUserConfiguration((Y, K) => Y == Service.StaticService.CacheService.Current.User.UserName.ToLower());
            // A DoubleLang value of 0 checks the item tagged "closedl", Before checks "beforedl",
            // and any other value checks "afterdl".
            if (userinfo.DoubleLang == 0)
            {
                open.IsChecked = true;
            }
            else if (userinfo.DoubleLang == DoubleLangEnum.Before)
            {
                before.IsChecked = true;
            }
            else
            {
                after.IsChecked = true;
            }
        }

        private void HandleTranslateModeMenus(MenuInfoVModel translatemode)
        {
            translatemode.Items.ToList().ForEach(T => { T.IsChecked = false; });
            var exactmode = translatemode.Items.FirstOrDefault(t => t.Tag.ToString() == "exactmode");
            var normalmode = translatemode.Items.FirstOrDefault(t => t.Tag.ToString() == "normalmode");

            var userinfo = this.LocalClientService.GetUserConfiguration((Y, K) => Y == Service.StaticService.CacheService.Current.User.UserName.ToLower());
            // The "TranslateMode" entry from ExtendInfo is parsed by enum name.
            var selectmodelinfo = (TranslateMode)Enum.Parse(typeof(TranslateMode), GetExtendInfo(userinfo.ExtendInfo, "TranslateMode").ToString());

            // Matching is a case-insensitive substring test on the tag. For example, a mode named
            // Normal would check the item tagged "normalmode". If no tag matches, nothing is
            // checked.
            var item = translatemode.Items.FirstOrDefault(t => t.Tag.ToString().ToLower().Contains(selectmodelinfo.ToString().ToLower()));
            if (item != null)
            {
                item.IsChecked = true;
            }
        }
        private void HandleUserDomainVersion()
        {
            // .Result blocks until the version lookup finishes. A result of 0 leaves the cached
            // DVersionID unchanged.
            int num = this.LocalClientService.GetUserDomainVersion((Service.StaticService.CacheService.Current.User.UserName.ToLower()), (Service.StaticService.CacheService.Current.DomainType)).Result;
            if (num != 0)
            {
                Service.StaticService.CacheService.Current.DVersionID = num;
            }
        }

        #endregion

        #region event

        private void OnTranslateProcessChanged(object Arg)
        {
            // Arg is expected to be a "True"/"False" string, and the flag is written to both the
            // cache and this view model. If Menus is null, the menu changes are skipped.
            Service.StaticService.CacheService.Current.IsTranslating = this.IsTranslating = bool.Parse(Arg.ToString());
            if (Menus == null) return;
            if (this.IsTranslating)
            {
                // The cancel item goes to index 0, and its action raises the "CancelTranslate"
                // notification.
                this.Menus.Insert(0, MenuInfoMapper.MapEntityToVModel(LocalClientService.GetCancelTranslateMenu(obj => MessageBase.Notify("CancelTranslate"))));
            }
            else
            {
                // The first item is removed only if it is the cancel item. Its command is cleared
                // before removal.
                if (this.Menus.First().Tag.ToString() == "canceltranslate")
                {
                    this.Menus.First().ActionCommand = null;
                    this.Menus.RemoveAt(0);
                }
            }
        }
        private void OnTranslateFileTypeChanged(object Arg)
        {
            // A null Arg keeps the current file type, while IsHasFile is set either way.
            this.TransFileType = (TransFileType?)Arg ?? this.TransFileType;
            this.IsHasFile = true;
        }
        private void OnTranslatePercentChanged(object Arg)
        {
            this.TranslatePercent = Arg.ToString();
        }

        private void OnTranslateFileNameChanged(object Arg)
        {
            if (Arg == null)
            {
                // A null name clears only the view model's copy; the cached name keeps its
                // previous value.
                base.TransFileName = null;
            }
            else
            {
                base.TransFileName = Arg.ToString();
                Service.StaticService.CacheService.Current.TransFileName = base.TransFileName;
            }
            // The openPath items in both Menus and MainMenus are enabled only while the cached
            // file name is non-empty, so after a null Arg they stay enabled if an earlier name is
            // still cached.
            if (string.IsNullOrEmpty(Service.StaticService.CacheService.Current.TransFileName))
            {
                Menus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = true;
                this.MainMenus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = true;

            }
            else
            {
                Menus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = false;
                this.MainMenus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = false;
            }
        }
        #endregion
    }
}
