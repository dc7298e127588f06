namespace Client.EntityModels.Login
{
    public class UserInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsRememberPw { get; set; }
    }
}
