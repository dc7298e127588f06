namespace Core.Model
{
    /// <summary>
    /// In hex, PC entries are 0x01000001 and 0x01000002, and web entries are 0x10000001 and
    /// 0x10000002.
    /// </summary>
    public enum UserOperationLogType
    {
        /// <summary>
        /// CS登陆
        /// </summary>
        PCLogin = 16777217,
        /// <summary>
        /// CS退出
        /// </summary>
        PCLogOut = 16777218,
        /// <summary>
        /// 网页登录
        /// </summary>
        WebLogin = 268435457,
        /// <summary>
        /// 网页退出
        /// </summary>
        WebLogOut = 268435458
    }
}
