/*
 * View model for a find-and-replace dialog opened through a Prism interaction request. The find
 * and replace commands do no text work themselves: they store the texts in the shared
 * CacheService.Current and broadcast a named message through MessageBase.Notify for other code to
 * act on. OK and Cancel set the result on the callback notification and close the dialog through
 * FinishInteraction.
 */
using Client.Common.ViewModel;
using Client.Service.StaticService;
using Prism.Commands;
using System;
using System.Windows;

namespace Client.Modules.Components.ViewModels
{
    public class FindAndReplaceViewModel : ViewModelBase, Prism.Interactivity.InteractionRequest.IInteractionRequestAware
    {
        #region 属性

        /// <summary>
        /// Holds the notification that Prism hands in, typed as ICallBackNotification so Cancel can
        /// clear its CallBackItems.
        /// </summary>
        private ICallBackNotification _notification;

        public RelayCommand OKCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        public Action FinishInteraction { get; set; }

        public Prism.Interactivity.InteractionRequest.INotification Notification
        {
            get { return _notification; }
            // The cast throws InvalidCastException if the notification passed in is not an
            // ICallBackNotification; null passes through.
            set { SetProperty(ref _notification, (ICallBackNotification)value, "Notification"); }
        }
        private string _FindText = "";
        public string FindText
        {
            get => _FindText;
            set
            {
                _FindText = value;
                RaisePropertyChanged("FindText");
            }
        }

        private string _RelapceText;

        public string ReplaceText
        {
            get => _RelapceText;
            set
            {
                _RelapceText = value;
                RaisePropertyChanged("ReplaceText");
            }
        }

        #endregion

        public FindAndReplaceViewModel()
        {
            this.InitCommand();
            InitData();
        }

        private void InitData()
        {
        }

        private void InitCommand()
        {
            // The texts are written to the cache before the message is sent, because the message
            // carries an empty payload and a handler can only read the texts from
            // CacheService.Current.
            ReplaceCommand = new RelayCommand(() =>
            {
                CacheService.Current.FindText = FindText;
                CacheService.Current.ReplaceText = ReplaceText;
                Client.Common.Base.MessageBase.Notify("ReplaceVirtual", "");
            });
            ReplaceAllCommand = new RelayCommand(() =>
            {
                CacheService.Current.FindText = FindText;
                CacheService.Current.ReplaceText = ReplaceText;
                Client.Common.Base.MessageBase.Notify("ReplaceAllVirtual", "");
            });

            // This command does not update the cache, so handlers see whatever texts the last
            // replace command stored.
            QueryFindCommand = new RelayCommand(() =>
            {
                Client.Common.Base.MessageBase.Notify("QueryFindVirtual", "");
            });
            NextFindCommand = new RelayCommand(() =>
            {
            });
            // Notification must be set before OK or Cancel runs, otherwise _notification is null
            // and these commands throw.
            OKCommand = new RelayCommand(
                () =>
                {
                    _notification.Confirmed = true;
                    FinishInteraction?.Invoke();
                },
                () => true);
            CancelCommand = new RelayCommand(() =>
            {
                // Clearing CallBackItems means a cancelled dialog returns no items to the caller.
                _notification.CallBackItems = null;
                _notification.Confirmed = false;
                FinishInteraction?.Invoke();
            });
        }

        public RelayCommand QueryFindCommand { get; set; }
        public RelayCommand NextFindCommand { get; set; }
        public RelayCommand ReplaceCommand { get;set; }
        public RelayCommand ReplaceAllCommand { get; set; }

        public override void LoadedAction()
        {
            base.LoadedAction();
            // Runs on every load, so both texts start empty each time the dialog opens, even
            // though FindText is first set to "".
            FindText = ReplaceText = null;
        }
    }
}
