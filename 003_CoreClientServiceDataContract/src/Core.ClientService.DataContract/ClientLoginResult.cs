/*
 * Serializable reply returned by LoginAsync that pairs the kind of successful login with the
 * domain logo's raw bytes.
 */
using System;

namespace Core.ClientService.DataContract
{
    [Serializable]
    public class ClientLoginResult
    {
        /// <summary>
        /// 登录成功类型
        /// </summary>
        public LoginOkType Type { get; set; }

        /// <summary>
        /// 域Logo，type为Ok_MachineCodeFirstBound时为null
        /// </summary>
        public Byte[] Logo { get; set; }
    }
}
