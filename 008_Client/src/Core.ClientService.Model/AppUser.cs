/*
 * Serializable account record that LoginResult returns in its User property after a login. It
 * bundles identity, lockout, organization, quota, dongle and logo data, and apart from ToString it
 * only holds values set by its callers.
 */
using Core.Model;
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class AppUser
    {
        public Guid AppUserId { get; set; }

        public Guid SystemUserId { get; set; }

        public DateTimeOffset? LockoutEnd { get; set; }

        public bool PhoneNumberConfirmed { get; set; }

        public string PhoneNumber { get; set; }

        public bool EmailConfirmed { get; set; }

        public string NormalizedEmail { get; set; }

        public string Email { get; set; }

        public string NormalizedUserName { get; set; }

        public string UserName { get; set; }

        public bool LockoutEnabled { get; set; }

        /// <summary>
        /// This is the only virtual member here, so a derived type may override how the
        /// failed-attempt count is stored.
        /// </summary>
        public virtual int AccessFailedCount { get; set; }

        public string Name { get; set; }

        public Guid OrganizationId { get; set; }
        public string OrganizationName { get; set; }

        public string AppPhoneNumber { get; set; }

        public string AppEmail { get; set; }

        public UserType Type { get; set; }

        public DateTimeOffset CreateTime { get; set; }

        /// <summary>
        /// RemainWords, DateDue and RemainPdfPages have the same names and types as the three
        /// fields of UserWord.
        /// </summary>
        public int RemainWords { get; set; }

        public DateTimeOffset? DateDue { get; set; }

        public int RemainPdfPages { get; set; }

        /// <summary>
        /// Holds a nested DongleInfo, which is also marked Serializable, so it serializes along
        /// with the user; it stays null unless it is set.
        /// </summary>
        public DongleInfo DongleInfo { get; set; }

        /// <summary>
        /// 加密插件类型
        /// </summary>
        public UserEncryptionType EncryptionType { get; set; }

        public string[] Roles { get; set; }

        /// <summary>
        /// 客户端类型
        /// </summary>
        public string[] Apps { get; set; }

        public int MaxMachineCodeCount { get; set; }
        /// <summary>
        /// logo1
        /// </summary>
        public byte[] Logo1 { get; set; }

        /// <summary>
        /// logo2
        /// </summary>
        public byte[] Logo2 { get; set; }
        public override string ToString()
        {
            // Joins four identity fields into one line, for example "<guid>, Name, user, USER"; a
            // null string shows as empty text.
            return string.Format("{0}, {1}, {2}, {3}", AppUserId, Name, UserName, NormalizedUserName);
        }
    }
}
