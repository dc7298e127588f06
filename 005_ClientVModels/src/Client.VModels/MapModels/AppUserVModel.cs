/*
 * Bindable view model of an application user, converted to and from AppUser by AppUserMapper.
 * AutoMapper pairs members by name, so renaming a property here leaves it unmapped unless a map
 * configuration says otherwise. Every setter goes through SetProperty, which stores the value and
 * raises PropertyChanged only when it differs from the current one, so assigning the same value
 * twice notifies once. Guid fields read Guid.Empty on a new instance until assigned.
 */
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class AppUserVModel : BindableBase
    {
        /// <summary>
        /// 应用层用户id
        /// </summary>
        private Guid _AppUserId;

        /// <summary>
        /// 应用层用户的系统用户id
        /// </summary>
        private Guid _SystemUserId;

        /// <summary>
        /// Null when no lockout end is held; CreateTime, by contrast, is non-nullable and reads
        /// DateTimeOffset.MinValue until set.
        /// </summary>
        private DateTimeOffset? _LockoutEnd;

        private bool _PhoneNumberConfirmed;

        /// <summary>
        /// PhoneNumber and Email are distinct from AppPhoneNumber and AppEmail further down; each
        /// pair is stored and mapped separately.
        /// </summary>
        private string _PhoneNumber;

        private bool _EmailConfirmed;

        /// <summary>
        /// Normalized and plain forms of the email and user name are separate fields; nothing here
        /// derives one from the other, so they can disagree unless the caller keeps them aligned.
        /// </summary>
        private string _NormalizedEmail;

        private string _Email;

        private string _NormalizedUserName;

        private string _UserName;

        private bool _LockoutEnabled;

        /// <summary>
        /// Any int is accepted, including negatives; the setter does no range check.
        /// </summary>
        private int _AccessFailedCount;

        /// <summary>
        /// 应用层用户名
        /// </summary>
        private string _Name;

        /// <summary>
        /// 机构id
        /// </summary>
        private Guid _OrganizationId;

        /// <summary>
        /// 机构名
        /// </summary>
        private string _OrganizationName;

        /// <summary>
        /// 电话
        /// </summary>
        private string _AppPhoneNumber;

        /// <summary>
        /// 邮件
        /// </summary>
        private string _AppEmail;

        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTimeOffset _CreateTime;

        private int _RemainWords;

        /// <summary>
        /// Null when no due date is held; a non-null value keeps its offset from UTC.
        /// </summary>
        private DateTimeOffset? _DateDue;
        /// <summary>
        /// 应用层用户id
        /// </summary>
        public Guid AppUserId { get => _AppUserId; set => SetProperty(ref _AppUserId, value); }
        /// <summary>
        /// 应用层用户的系统用户id
        /// </summary>
        public Guid SystemUserId { get => _SystemUserId; set => SetProperty(ref _SystemUserId, value); }
        /// <summary>
        /// Assigning null over null raises nothing, since SetProperty finds the values equal.
        /// </summary>
        public DateTimeOffset? LockoutEnd { get => _LockoutEnd; set => SetProperty(ref _LockoutEnd, value); }
        public bool PhoneNumberConfirmed { get => _PhoneNumberConfirmed; set => SetProperty(ref _PhoneNumberConfirmed, value); }
        public string PhoneNumber { get => _PhoneNumber; set => SetProperty(ref _PhoneNumber, value); }
        public bool EmailConfirmed { get => _EmailConfirmed; set => SetProperty(ref _EmailConfirmed, value); }
        public string NormalizedEmail { get => _NormalizedEmail; set => SetProperty(ref _NormalizedEmail, value); }
        public string Email { get => _Email; set => SetProperty(ref _Email, value); }
        public string NormalizedUserName { get => _NormalizedUserName; set => SetProperty(ref _NormalizedUserName, value); }
        public string UserName { get => _UserName; set => SetProperty(ref _UserName, value); }
        public bool LockoutEnabled { get => _LockoutEnabled; set => SetProperty(ref _LockoutEnabled, value); }
        public int AccessFailedCount { get => _AccessFailedCount; set => SetProperty(ref _AccessFailedCount, value); }
        /// <summary>
        /// 应用层用户名
        /// </summary>
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        /// <summary>
        /// 机构id
        /// </summary>
        public Guid OrganizationId { get => _OrganizationId; set => SetProperty(ref _OrganizationId, value); }
        /// <summary>
        /// 机构名
        /// </summary>
        public string OrganizationName { get => _OrganizationName; set => SetProperty(ref _OrganizationName, value); }
        /// <summary>
        /// 电话
        /// </summary>
        public string AppPhoneNumber { get => _AppPhoneNumber; set => SetProperty(ref _AppPhoneNumber, value); }
        /// <summary>
        /// 邮件
        /// </summary>
        public string AppEmail { get => _AppEmail; set => SetProperty(ref _AppEmail, value); }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTimeOffset CreateTime { get => _CreateTime; set => SetProperty(ref _CreateTime, value); }
        public int RemainWords { get => _RemainWords; set => SetProperty(ref _RemainWords, value); }
        public DateTimeOffset? DateDue { get => _DateDue; set => SetProperty(ref _DateDue, value); }
    }
}
