/*
 * Skeleton of a popup view model that implements IInteractionRequestAware, so the hosting
 * interaction request supplies Notification and FinishInteraction.
 */
using System;
using Client.Common.Base;
using Client.Common.ViewModel;
using Prism.Interactivity.InteractionRequest;
using Client.Basic;
using Client.MapModels;
using Client.Service.WcfService;
using Client.Service.StaticService;
using Client.Controls.Controls;

namespace Client.Modules.Components.ViewModels
{
    public class AddColorViewModel : ViewModelBase, IInteractionRequestAware
    {
        #region Command/Param

        private ICallBackNotification _notification;

        public RelayCommand OKCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }
        public Action FinishInteraction { get; set; }
        public INotification Notification
        {
            get { return _notification; }
            // The setter casts to ICallBackNotification, so a notification of any other type
            // throws InvalidCastException.
            set { SetProperty<ICallBackNotification>(ref _notification, (ICallBackNotification)value, "Notification"); }
        }

        #endregion


        #region Init

        public AddColorViewModel()
        {
        }
        #endregion
    }
}
