/*
 * Fills in the login view model's message and settings delegates, so later callers only hand over
 * an argument and these lambdas act on it. Most of them wrap the argument in a view model or
 * notification and raise a Prism interaction request so the view shows a dialog. The rest change
 * theme, animation or flag settings, or forward to methods of this class. Nothing runs during
 * InitMessageActions itself; each body runs only when its delegate is invoked.
 */
using Client.Basic;
using Client.Common.Base;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.Controls.ViewModel;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Modules.Components;
using Client.Modules.Components.Views;
using Client.Service;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Lib.Log;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using StaticService = Client.Service.StaticService;

namespace Client.Modules.LoginV2.ViewModels
{
    // 登录ViewModel实现类
    public partial class LoginViewModel : ViewModelBase
    {
        private void InitMessageActions()
        {
            // Plain notice: the inner EnsureViewModel is titled with the Ensure text, while the
            // surrounding notification uses the Tip title.
            ShowMessageInfoAction = (Arg) =>
            {
                var eViewModel = new EnsureViewModel() { Title = LanguageManager.Lang.StringMsg_Ensure };
                eViewModel.Message = Arg;
                EnsureNotification.Raise(new EnsureNotification() { Title = LanguageManager.Lang.StringMsg_Tip, Content = eViewModel });
            };

            // The Raise callback is empty, so any follow-up comes only from Arg.Action, which is
            // stored as FinishInteraction on the dialog's view model.
            ShowEnsureMessageInfo = (Arg) =>
            {
                var eViewModel = new EnsureViewModel() { Title = LanguageManager.Lang.StringMsg_Tip };
                eViewModel.Message = Arg.Message;
                eViewModel.FinishInteraction = Arg.Action;
                eViewModel.MessageType = Arg.MessageType;
                EnsureNotification.Raise(new EnsureNotification() { Title = LanguageManager.Lang.StringMsg_Tip, Content = eViewModel }, (r) =>
                {
                });
            };

            // Each field of Arg is copied across, including separate confirm, false and close
            // callbacks, so the dialog itself picks which one runs.
            ConfirmMessageInfoAction = (Arg) =>
            {
                var MsgInfo = new MessageViewModel() { Title = LanguageManager.Lang.StringMsg_Tip };
                MsgInfo.Message = Arg.Message;
                MsgInfo.Action = Arg.Action;
                MsgInfo.FalseAction = Arg.FalseAction;
                MsgInfo.IsSepical = Arg.IsSepical;
                MsgInfo.IsCustom = Arg.IsCustom;
                MsgInfo.OkContent = Arg.OkContent;
                MsgInfo.CancelContent = Arg.CancelContent;
                MsgInfo.FalseActionWhenClose = Arg.FalseActionWhenClose;
                MsgInfo.CloseAction = Arg.CloseAction;
                ConfirmRequest.Raise(new MessageNotification() { Title = LanguageManager.Lang.StringMsg_Tip, Content = MsgInfo });
            };

            // The context menu rebuild is awaited first, so both first-memory flags are cleared
            // only after it completes; if it throws, they stay set.
            CloseFirstMemoryAction = async (Arg) =>
            {
                await InitContextMenu(false);
                ShowFirstMemory = false;
                IsFirstMemoryShow = false;
            };

            // ToBubbles runs before LoginFailed.
            ToFailedLoginAction = (Arg) =>
              {
                  ToBubbles();
                  LoginFailed();
              };

            // The four translation progress delegates are bound directly to method groups of this
            // class.
            UpdateTranslateStatusAction = OnTranslateProcessChanged;

            UpdateTranslateFileTypeAction = OnTranslateFileTypeChanged;

            UpdateTranslatePercentAction = OnTranslatePercentChanged;

            UpdateTranslateFileNameAction = OnTranslateFileNameChanged;

            ShowSettingAction = (Arg) =>
            {
                // The confirmed branch is empty, so closing the settings dialog triggers nothing
                // here; MessageTag tells the callback notifications apart.
                CallSettingRequest.Raise(new CallBackNotification() { Title = LanguageManager.Lang.StringWindow_Settings, MessageTag = "Settings" }, (r) =>
                {
                    r.Confirmed.TrueAction(() =>
                    {
                    });
                });
            };

            ShowAboutTELBEZOAction = (Arg) =>
              {
                  CallAboutTELBEZORequest.Raise(new CallBackNotification() { Title = LanguageManager.Lang.StringWindow_About, MessageTag = "About" }, (r) =>
                  {
                      r.Confirmed.TrueAction(() =>
                      {
                      });
                  });
              };

            ShowModifyPasswordAction = (Arg) =>
            {
                CallModifyPasswordRequest.Raise(new CallBackNotification() { Title = LanguageManager.Lang.StringWindow_ModifyPassword, MessageTag = "Password" }, (r) =>
                {
                    r.Confirmed.TrueAction(() =>
                    {
                    });
                });
            };

            ShowChatAddressAction = (Arg) =>
            {
                LocalClientService.HandleChatAddress();
            };

            ShowMemoriesAndFilesAction = (Arg) =>
              {
                  // Arg.Para must convert to the text "True" or "False" (case is ignored), or
                  // bool.Parse throws. The cache flag is set before Raise, so the dialog can
                  // already read it when it opens.
                  var service = StaticService.CacheService.Current;
                  service.IsShowWithMemory = bool.Parse(Arg.Para.ToString());
                  CallMemoriesAndFilesRequest.Raise(new CallBackNotification() { Para = Arg.Para, Title = Arg.Title, MessageTag = "MemoriesAndFiles" }, (r) =>
                  {
                      r.Confirmed.TrueAction(() =>
                      {
                      });
                  });
              };

            ShowSetLangAction = (Arg) =>
            {
                CallSelectLangRequest.Raise(new CallBackNotification() { Title = LanguageManager.Lang.StringWindow_SetLang, MessageTag = "SetLang" }, (r) =>
                  {
                      r.Confirmed.TrueAction(() =>
                      {
                          // When the dialog returns no items, FlagLists is kept; otherwise it is
                          // replaced with a new collection, and Cast throws if an item is not a
                          // FlagInfoVModel. After that, Arg.Action receives the whole result.
                          FlagLists = r.CallBackItems == null ? FlagLists : new ObservableCollection<FlagInfoVModel>(r.CallBackItems.Cast<FlagInfoVModel>().ToList().ToList());
                          Arg.Action(r);
                      });
                  });
            };

            UpdateFlagsAction = async (Arg) =>
            {
                // UpdateFlags is awaited before SaveFlags, so the save includes the update.
                await UpdateFlags();
                await SaveFlags();
            };

            SetThemeAction = (Arg) =>
              {
                  // Arg is the theme name, and the result of UpdateUserTheme becomes the second
                  // argument of the palette change.
                  LocalClientService.ChangeTheme(Arg.ToString());
                  LocalClientService.ChangePalletteByXaml(Arg.ToString(), UpdateUserTheme(Arg.ToString()));
              };

            SetThemeColorAction = (Arg) =>
            {
                // Item3 text parsed as a bool chooses the path: both paths update the theme color
                // first. True then also writes custom XAML keyed by the lower-cased user name;
                // false applies the palette directly.
                if (bool.Parse(Arg.Item3.ToString()))
                {
                    UpdateThemeColor(Arg.Item1.ToString(), Arg.Item2.ToString());
                    ChangeUserCustomXaml(Client.Service.StaticService.CacheService.Current.User.UserName.ToLower(), Arg.Item1.ToString(), Arg.Item2.ToString());
                }
                else
                {
                    UpdateThemeColor(Arg.Item1.ToString(), Arg.Item2.ToString());
                    LocalClientService.ChangePalletteByXaml(Arg.Item1, Arg.Item2);
                }
            };

            SetEnableAniAction = async (Arg) =>
            {
                // Read-modify-write of the stored domain user info, keyed by the lower-cased user
                // name. For example, Arg "False" gives EnabledAni false, so IsZero becomes true
                // and ChangeTimeSpan receives true.
                var s = await LocalClientService.GetDomainUserInfo(StaticService.CacheService.Current.User.UserName.ToLower());
                s.EnabledAni = bool.Parse(Arg.ToString());
                await LocalClientService.SetDomainUserInfo(StaticService.CacheService.Current.User.UserName.ToLower(), s);
                Client.Controls.Themes.TimeSpanManager.TimeManger.IsZero = !s.EnabledAni;
                LocalClientService.ChangeTimeSpan(!s.EnabledAni);
                // After the timing switch, a "HandleRepeatAni" message with an empty payload is
                // broadcast.
                MessageBase.Notify("HandleRepeatAni", "");
            };

            ShowAddMemoryAction = (Arg) =>
              {
                  // IsAddFirstMemory is cleared before CallNewMemory runs.
                  IsAddFirstMemory = false;
                  CallNewMemory();
              };
        }
    }
}
