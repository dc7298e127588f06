namespace Core.Model
{
    /// <summary>
    /// DingTalk has no explicit value, so it follows Phone as 2.
    /// </summary>
    public enum UserLoginType
    {
        /// <summary>
        /// 普通登陆
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 手机登陆
        /// </summary>
        Phone = 1,
        /// <summary>
        /// 钉钉
        /// </summary>
        DingTalk
    }
}
