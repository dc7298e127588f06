using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.ViewModel;
using Client.EntityModels;
using Client.EntityModels.Enums;
using Client.Service.WcfService;
using Newtonsoft.Json;
using static Client.Service.WcfService.LocalClientService;

namespace Client.Modules.LoginV2.ViewModels
{
    public partial class LoginViewModel : ViewModelBase
    {
    }
}
