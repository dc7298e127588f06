using Core.Model;
using System;

namespace Core.ClientService.Model
{
    /// <summary>
    /// Nested in AppUser, so these password fields are serialized wherever an AppUser is, though
    /// AppUser.ToString leaves them out.
    /// </summary>
    [Serializable]
    public class DongleInfo
    {
        /// <summary>
        /// 集团加密锁编号
        /// </summary>
        public int DongleNo { get; set; }

        /// <summary>
        /// 管理员密码 
        /// </summary>
        public string DongleAdminPWD { get; set; }

        /// <summary>
        /// 用户密码
        /// </summary>
        public string DongleUserPWD { get; set; }

        /// <summary>
        /// 算法密码
        /// </summary>
        public string DongleDesPWD { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public DongleType DongleType { get; set; }
    }
}
