using System;

namespace Core.ClientService.Model
{
    /// <summary>
    /// Same quota fields as AppUser; a null DateDue means no due time is recorded.
    /// </summary>
    [Serializable]
    public class UserWord
    {
        /// <summary>
        /// 剩余次数
        /// </summary>
        public int RemainPdfPages { get; set; }
        /// <summary>
        /// 剩余字数
        /// </summary>
        public int RemainWords { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTimeOffset? DateDue { get; set; }
    }
}
