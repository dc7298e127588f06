namespace Core.Model
{
    /// <summary>
    /// ClientLogin is 0, so an unset value reads as a client login.
    /// </summary>
    public enum ResBusinessType
    {
        /// <summary>
        /// 首页登陆
        /// </summary>
        ClientLogin = 0,
        /// <summary>
        /// 网页翻译
        /// </summary>
        WebTranslate = 1
    }
}
