namespace Core.Model
{
    /// <summary>
    /// Failed is 0, so an unset result reads as failure. The others are 10, 20, 30 and 100.
    /// </summary>
    public enum SignInResult
    {
        /// <summary>
        /// 失败
        /// 失败原因可能多种多样
        /// 1、用户名或密码验证失败
        /// 2、上面两项通过了但线上认证的客户名下没有可用的软件
        /// </summary>
        Failed = 0,
        LockedOut = 0x0A,
        NotAllowed = 0x14,
        TwoFactorRequired = 0x1E,
        /// <summary>
        /// 用户名密码验证通过，且当前用户所在的客户名下有可用的软件，认证成功
        /// </summary>
        Success = 0x64
    }
}
