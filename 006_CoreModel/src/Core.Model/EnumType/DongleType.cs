/*
 * Dongle kinds with Description labels. The values 0x0001 and 0x0002 are separate bits, but the
 * enum is not marked Flags.
 */
using System.ComponentModel;

namespace Core.Model
{
    [System.Serializable]
    public enum DongleType
    {
        /// <summary>
        /// 普通加密狗
        /// </summary>
        [Description("普通加密狗")]
        DongleNormal = 0x0001,
        /// <summary>
        /// 加强加密狗
        /// </summary>
        [Description("加强加密狗")]
        DonglePro = 0x0002,
    }
}
