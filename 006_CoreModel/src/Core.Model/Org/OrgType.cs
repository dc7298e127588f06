namespace Core.Model
{
    /// <summary>
    /// NoNormal is 0x11000 (69632). No member is 0, so the default is unnamed.
    /// </summary>
    public enum OrgType
    {
        /// <summary>
        /// 个人用户
        /// </summary>
        SelfEmployed = 0x1000,
        /// <summary>
        /// 企业用户
        /// </summary>
        Company = 0x1001,
        /// <summary>
        /// Org的Type只能是个人或企业的
        /// </summary>
        NoNormal = 0x11000
    }
}
