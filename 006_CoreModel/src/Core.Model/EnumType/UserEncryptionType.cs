/*
 * Flags enum of user verification methods with one bit each (1, 2, 4), so values combine. For
 * example, Password | MachineCode is 5.
 */
using System.ComponentModel;

namespace Core.Model
{
    [System.Serializable]
    [System.Flags]
    public enum UserEncryptionType
    {
        /// <summary>
        /// 使用密码验证
        /// </summary>
        [Description("密码")]
        Password = 0x0001,
        /// <summary>
        /// 使用加密狗验证
        /// </summary>
        [Description("加密狗")]
        Dongle = 0x0002,
        /// <summary>
        /// 使用机器码验证
        /// </summary>
        [Description("机器码")]
        MachineCode = 0x0004,
    }
}
