/*
 * Serializable answer to GetUserType: a session Guid, the user's encryption type, and the dongle
 * token and password strings. It can be filled through the four-argument constructor or the
 * parameterless one plus setters.
 */
using System;
using Core.Model;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 用户类型
    /// </summary>
    [Serializable]
    public class UserTypeResult
    {
        public Guid SessionId { get; set; }

        /// <summary>
        /// 用户类型
        /// </summary>
        public UserEncryptionType Type { get; set; }

        /// <summary>
        /// 加密锁私钥token，Type不为Ok_EncryptedByDongle则为null
        /// </summary>
        public string DongleToken { get; set; }

        public string DongleUserPassword { get; set; }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="type"></param>
        /// <param name="dongleToken"></param>
        /// <param name="dongleUserPassword"></param>
        public UserTypeResult(Guid sessionId, UserEncryptionType type, string dongleToken, 
            string dongleUserPassword)
        {
            // Each argument is stored unchanged, with no null or consistency checks between Type
            // and the dongle fields.
            this.SessionId = sessionId;
            this.Type = type;
            this.DongleToken = dongleToken;
            this.DongleUserPassword = dongleUserPassword;
        }

        /// <summary>
        /// Lets the object be created empty and filled by setters, as object initializers and many
        /// serializers require.
        /// </summary>
        public UserTypeResult()
        {
        }
    }
}
