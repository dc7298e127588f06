/*
 * View model for the confirm view: it holds the EnsureNotification passed in by Prism, the message
 * text and a message type, and builds its OK command when the view loads.
 */
using Client.Common.ViewModel;
using Prism.Interactivity.InteractionRequest;
using System;

namespace Client.Controls.ViewModel
{
    public class EnsureViewModel : ViewModelBase,IInteractionRequestAware
    {
        private RelayCommand _okCommand;
        private EnsureNotification _notification;
        private string _content;
        public RelayCommand OKCommand { 
            get => _okCommand; set => SetProperty(ref _okCommand, value); 
        }
        public Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get => _notification;
            // Any notification that is not an EnsureNotification is stored as null.
            set => SetProperty(ref _notification, value as EnsureNotification);
        }

        public EnsureViewModel()
        {

        }
        public Common.Base.MessageType MessageType { get; set; }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            OKCommand = new RelayCommand(() =>
            {
            });
        }
        /// <summary>
        /// content
        /// </summary>
        public string Message
        {
            get => _content;
            set { _content = value;
                this.RaisePropertyChanged(nameof(Message));
            }
        }
        /// <summary>
        /// OKCommand is null until this runs, since InitData is called only from here. Each load
        /// replaces the command with a new one.
        /// </summary>
        public override void LoadedAction()
        {
           base.LoadedAction();
           this.InitData();
        }

    }
}
