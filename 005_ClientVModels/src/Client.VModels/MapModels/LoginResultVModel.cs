using Core.ClientService.Model;
using Prism.Mvvm;

namespace Client.MapModels
{
    /// <summary>
    /// 登陆结果
    /// </summary>
    public class LoginResultVModel : BindableBase
    {
        /// <summary>
        /// 登陆尝试用户
        /// </summary>
        private AppUserVModel _User;

        /// <summary>
        /// 登陆结果
        /// </summary>
        private LoginResultType _Result;
        /// <summary>
        /// 登陆尝试用户
        /// </summary>
        public AppUserVModel User { get => _User; set => SetProperty(ref _User, value); }
        /// <summary>
        /// 登陆结果
        /// </summary>
        public LoginResultType Result { get => _Result; set => SetProperty(ref _Result, value); }
    }
}
