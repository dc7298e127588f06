using System;

namespace Core.ClientService.Model
{
    /// <summary>
    /// Values are fixed explicitly so stored or sent codes keep their meaning; add new codes at the
    /// end rather than renumbering.
    /// </summary>
    [Serializable]
    public enum LoginResultType
    {
        /// <summary>
        /// 成功
        /// </summary>
        Ok = 0,
        /// <summary>
        /// 用户名为空
        /// </summary>
        UserNameIsNull = 1,
        /// <summary>
        /// 密码为空
        /// </summary>
        PasswordIsNull = 2,
        /// <summary>
        /// 用户名不存在
        /// </summary>
        UserNameDoNotExist = 3,
        /// <summary>
        /// 用户名或者密码错误
        /// </summary>
        UserNameOrPasswordIsWrong = 4,
        /// <summary>
        /// 错误的软件版本
        /// </summary>
        WrongAppType = 5,
        /// <summary>
        /// 域名不一致
        /// </summary>
        WrongDomainType = 6,
        /// <summary>
        /// 用户被封禁
        /// </summary>
        UserNameLocked = 7,
        /// <summary>
        /// 加密插件类型和客户端不匹配
        /// </summary>
        EncryptionTypeNotMatch = 8,
    }

    /// <summary>
    /// User has no initializer, so it stays null unless whoever builds the result sets it.
    /// </summary>
    [Serializable]
    public class LoginResult
    {
        /// <summary>
        /// 操作成功的话 用户详细信息将返回
        /// </summary>
        public AppUser User { get; set; }
        /// <summary>
        /// 登录结果
        /// </summary>
        public LoginResultType Result { get; set; }

        public override string ToString()
        {
            // A null User formats as an empty string, e.g. "User:, Result:UserNameLocked".
            return string.Format("{0}:{1}, {2}:{3}", "User", User, "Result", Result);
        }
    }
}
