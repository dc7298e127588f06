/*
 * View model for callback dialogs opened through Prism interaction requests. Prism hands it the
 * notification and the FinishInteraction delegate, and its OK and Cancel commands record the
 * answer on the notification and then close. It can hold both a plain and a string-typed callback
 * notification, and each command updates whichever of them is set.
 */
using Client.Common.ViewModel;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Windows.Input;

namespace Client.Controls.ViewModel
{
    public class CallBackViewModel : ViewModelBase, IInteractionRequestAware
    {
        private ICallBackNotification _notification;
        private ICallBackNotification<string> _notificationT;

        public virtual ICommand OKCommand { get; set; }

        public virtual ICommand CancelCommand { get; set; }

        public Action FinishInteraction { get; set; }

        /// <summary>
        /// 窗体通知
        /// </summary>
        public INotification Notification
        {
            get => _notification;
            // A notification that is not an ICallBackNotification is stored as null, and the
            // commands then skip it.
            set => SetProperty(ref _notification, value as ICallBackNotification);
        }

        /// <summary>
        /// 窗体通知泛型
        /// </summary>
        public INotification NotificationT
        {
            get => _notificationT;
            set => SetProperty(ref _notificationT, value as ICallBackNotification<string>);
        }

        #region ICommand命令

        public CallBackViewModel()
        {

            // Confirmed is set before FinishInteraction, so the answer is already in place when
            // the interaction ends.
            OKCommand = new DelegateCommand(() =>
            {
                if (_notification != null)
                {
                    _notification.Confirmed = true;
                }
                if (_notificationT != null)
                {
                    _notificationT.Confirmed = true;
                }

                FinishInteraction?.Invoke();
            });

            CancelCommand = new DelegateCommand(() =>
            {
                //修改状态
                if (_notification != null)
                {
                    _notification.Confirmed = false;
                }
                if (_notificationT != null)
                {
                    _notificationT.Confirmed = false;
                }
                FinishInteraction?.Invoke();
            });
        }
        #endregion

    }
}
