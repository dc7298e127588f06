/*
 * View model for the message dialog: it holds the text, title, button captions, size flags and
 * callbacks the view binds to. Prism supplies the notification and FinishInteraction. Both OK and
 * Cancel only call FinishInteraction, and neither command runs the Action, FalseAction or
 * CloseAction callbacks itself.
 */
using Client.Common.ViewModel;
using Prism.Commands;
using Prism.Interactivity.InteractionRequest;
using System;

namespace Client.Controls.ViewModel
{
    /// <summary>
    /// 前台显示Message类
    /// </summary>
    public class MessageViewModel : ViewModelBase, IInteractionRequestAware
    {
        private IMessageNotification _notification;

        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get => _notification;
            // A notification that does not implement IMessageNotification is stored as null.
            set => SetProperty(ref _notification, value as IMessageNotification);
        }

        /// <summary>
        /// This is a public field, not a property, so it raises no change notification and cannot
        /// serve as a WPF binding source.
        /// </summary>
        public bool FalseActionWhenClose;

        private string _content;
        /// <summary>
        /// The setters in this class assign the value and raise PropertyChanged on every set, even
        /// when the new value equals the old one.
        /// </summary>
        public string Message
        {
            get => _content;
            set
            {
                _content = value;
                this.RaisePropertyChanged(nameof(Message));
            }
        }
        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                this.RaisePropertyChanged(nameof(Title));
            }
        }

        private Action _Action;
        public Action Action
        {
            get => _Action;
            set
            {
                _Action = value;
                this.RaisePropertyChanged(nameof(Action));
            }
        }

        private Action _CloseAction;
        public Action CloseAction
        {
            get => _CloseAction;
            set
            {
                _CloseAction = value;
                this.RaisePropertyChanged(nameof(CloseAction));
            }
        }

        private Action _falseAction;
        public Action FalseAction
        {
            get => _falseAction;
            set
            {
                _falseAction = value;
                this.RaisePropertyChanged(nameof(FalseAction));
            }
        }

        private bool _IsSepical;
        /// <summary>
        /// 非同一尺寸view的动态大小的标识
        /// </summary>
        public bool IsSepical
        {
            get => _IsSepical;
            set
            {
                _IsSepical = value;
                this.RaisePropertyChanged(nameof(IsSepical));
            }
        }

        /// <summary>
        /// 动态调整aui 的大小
        /// </summary>
        private bool _IsSCustom;
        public bool IsCustom
        {
            get => _IsSCustom;
            set
            {
                _IsSCustom = value;
                this.RaisePropertyChanged(nameof(IsCustom));
            }
        }

        private string _OkContent;
        /// <summary>
        /// 设置确定按钮显示内容
        /// </summary>
        public string OkContent
        {
            get => _OkContent;
            set
            {
                _OkContent = value;
                this.RaisePropertyChanged(nameof(OkContent));
            }
        }

        private string _CancelContent;
        /// <summary>
        /// 设置显示取消按钮
        /// </summary>
        public string CancelContent
        {
            get => _CancelContent;
            set
            {
                _CancelContent = value;
                this.RaisePropertyChanged(nameof(CancelContent));
            }
        }

        #region ICommand命令

        public MessageViewModel()
        {

            // OK and Cancel both end the interaction and set nothing on the notification, so the
            // two outcomes leave the same state behind in this view model.
            OKCommand = new DelegateCommand(() =>
            {
                FinishInteraction?.Invoke();
            });

            CancelCommand = new DelegateCommand(() =>
            {
                FinishInteraction?.Invoke();
            });
        }
        #endregion
    }
}
