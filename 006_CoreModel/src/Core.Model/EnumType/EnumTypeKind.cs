using System.ComponentModel;

namespace Core.Model
{
    /// <summary>
    /// Each member is named after a Core.Model enum; values run 0 to 3 consecutively.
    /// </summary>
    [System.Serializable]
    public enum EnumTypeKind
    {
        [Description("组织类型")]
        /// <summary>
        /// 客户组织类型
        /// </summary>
        OrgType = 0,
        [Description("使用类型")]
        /// <summary>
        /// 客户使用类型
        /// </summary>
        UsageMode = 1,
        [Description("用户加密类型")]
        /// <summary>
        /// 用户加密类型
        /// </summary>
        UserEncryptionType = 2,
        [Description("加密狗类型")]
        /// <summary>
        /// 加密狗类型
        /// </summary>
        DongleType = 3,
    }
}
