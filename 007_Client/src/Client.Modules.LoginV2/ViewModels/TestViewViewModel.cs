/*
 * When TestCommand runs, a callback notification tagged MemoriesAndFiles is raised through
 * CallMemoriesAndFilesRequest to whatever listens to its Raised event. The callback passed along
 * ignores the result.
 */
using Client.Common.ViewModel;
using Client.Service.WcfService;
using Prism.Commands;
using Prism.Events;
using Prism.Interactivity.InteractionRequest;
using Prism.Regions;

namespace Client.Modules.LoginV2.ViewModels
{
    public class TestViewViewModel : ViewModelBase
    {
        public InteractionRequest<ICallBackNotification> CallMemoriesAndFilesRequest { get; set; }

        public RelayCommand TestCommand { get; set; }

        public TestViewViewModel()
        {
            CallMemoriesAndFilesRequest = new InteractionRequest<ICallBackNotification>();
            TestCommand = new RelayCommand(() =>
            {
                // Para and Title are fixed literal text and are not read from any argument.
                CallMemoriesAndFilesRequest.Raise(new CallBackNotification
                {
                    Para = "Arg.Para",
                    Title = "Arg.Title",
                    MessageTag = "MemoriesAndFiles",
                }, r => { });
            });
        }
    }
}
