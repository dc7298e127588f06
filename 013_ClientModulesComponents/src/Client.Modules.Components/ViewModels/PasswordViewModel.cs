/*
 * Runs the change-password dialog as a Prism interaction. OKCommand validates and sends the change
 * through ModifyPasswordAsync, and only on success confirms the notification and finishes;
 * CancelCommand finishes unconfirmed. Notification must be set, as an ICallBackNotification,
 * before either command runs.
 */
using Client.Basic;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Service.StaticService;
using Core.ClientService.Client;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// 修改密码
    /// </summary>
    public class PasswordViewModel : ViewModelBase, IInteractionRequestAware
    {
        private ICallBackNotification _notification;

        public PasswordViewModel()
        {
            // A failed check leaves the dialog open so the user can correct the input.
            OKCommand = new RelayCommand(async () =>
            {
                if (await ModifyPasswordAsync())
                {
                    _notification.Confirmed = true;
                    FinishInteraction?.Invoke();
                }
            });
            CancelCommand = new RelayCommand(() =>
            {
                _notification.Confirmed = false;
                FinishInteraction?.Invoke();
            });
        }

        public string OldPassword { get; set; }

        public string NewPassword { get; set; }

        public string EnsurePassword { get; set; }

        public RelayCommand OKCommand { get; }

        public RelayCommand CancelCommand { get; }

        public Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get { return _notification; }
            // The setter casts, so a notification that is not an ICallBackNotification throws
            // InvalidCastException.
            set { SetProperty(ref _notification, (ICallBackNotification)value); }
        }

        /// <summary>
        /// 检查输入后向服务器修改密码；不合要求时提示并返回false
        /// </summary>
        public async Task<bool> ModifyPasswordAsync()
        {
            string message = null;
            // Checks run in order and only the first failure is shown: for example, new password
            // "abc12" fails the 6–20 length check, while "abcdefg" passes length but fails the
            // letter-and-digit rule.
            if (string.IsNullOrEmpty(OldPassword))
                message = LanguageManager.Lang.StringCode_InputOldPassword;
            else if (string.IsNullOrEmpty(NewPassword))
                message = LanguageManager.Lang.StringCode_InputNewPassword;
            else if (string.IsNullOrEmpty(EnsurePassword))
                message = LanguageManager.Lang.StringCode_EnsureNewPassword;
            else if (NewPassword != EnsurePassword)
                message = LanguageManager.Lang.StringCode_OldAndNewPasswordNotSame;
            else if (NewPassword == OldPassword)
                message = LanguageManager.Lang.StringCode_OldAndNewPasswordIsSame;
            else if (NewPassword.Length < 6 || NewPassword.Length > 20)
                message = LanguageManager.Lang.StringCode_CheckPasswordLength;
            else if (!NewPassword.Any(char.IsLetter) || !NewPassword.Any(char.IsDigit))
                message = LanguageManager.Lang.StringCode_CheckPasswordRule;
            if (message != null)
            {
                MessageBase.Info(message);
                return false;
            }
            // The cached password update and the success message come only after the awaited
            // server request returns.
            await this.ExecuteRequestAsync(ClientManager.Proxy.ChangePasswordAsync(OldPassword, NewPassword));
            // Keeps CacheService.Current.User in step with the server; User must not be null here.
            CacheService.Current.User.Password = NewPassword;
            MessageBase.Info(LanguageManager.Lang.StringMsg_ModifyPasswordSuccessed);
            return true;
        }
    }
}
