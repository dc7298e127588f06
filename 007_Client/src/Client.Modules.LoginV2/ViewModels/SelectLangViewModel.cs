/*
 * Backs a callback dialog whose OK and Cancel commands store the user's choice in the hosted
 * notification's Confirmed flag and then end the interaction. Cancelling also shows a confirmation
 * message afterwards.
 */
using Client.Common;
using Client.Common.ViewModel;
using Client.Controls.ViewModel;
using Client.Service.WcfService;

namespace Client.Modules.LoginV2.ViewModels
{
    public class SelectLangViewModel : CallBackViewModel
    {
        private string _test;

        public string Test
        {
            get { return _test; }
            set { _test = value; RaisePropertyChanged(nameof(Test)); }
        }


        public SelectLangViewModel()
        {
            Test = "adasdas$$";

            // Notification must implement ICallBackNotification, or the as-cast gives null and
            // setting Confirmed throws.
            OKCommand = new RelayCommand(() =>
            {
                (Notification as ICallBackNotification).Confirmed = true;

                FinishInteraction?.Invoke();

            });

            CancelCommand = new RelayCommand(() =>
            {
                (Notification as ICallBackNotification).Confirmed = false;

                FinishInteraction?.Invoke();

                // This runs after FinishInteraction, so the message comes up once the dialog has
                // been asked to close.
                Common.Base.MessageBase.ConfirmSepical("ASDASD", () => { });

            });
        }
    }
}
