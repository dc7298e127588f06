/*
 * Bindable login form data: a user name, a password and a remember-password flag, each setter
 * raising PropertyChanged only on a real change.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class UserInfoVModel : BindableBase
    {
        private string _UserName;
        private string _Password;
        private bool _IsRememberPw;
        public string UserName { get => _UserName; set => SetProperty(ref _UserName, value); }
        public string Password { get => _Password; set => SetProperty(ref _Password, value); }
        public bool IsRememberPw { get => _IsRememberPw; set => SetProperty(ref _IsRememberPw, value); }
    }
}
