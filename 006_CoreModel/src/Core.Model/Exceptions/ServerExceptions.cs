/*
 * Defines exceptions for server-side failures. Each is marked Serializable and has the protected
 * serialization constructor, so it survives a serialization round trip. Seven carry only the base
 * Exception state. Three add data: WordsIsNotEnoughException the needed and remaining word counts,
 * DueDateIsExpiredException an optional expiry date, and SourceLanguageIsWrongException the
 * detected language. For those three, GetObjectData writes each extra property under its nameof
 * key, and the serialization constructor reads the same key back.
 */
using System;
using System.Runtime.Serialization;

namespace Core.Model
{
    /// <summary>
    /// 账号已在其他地方登录（服务端抛出）
    /// </summary>
    [Serializable]
    public class UserLoginedOnOtherPlaceException : Exception
    {
        /// <summary>
        /// Only a parameterless constructor is offered, so Message is Exception's default text.
        /// </summary>
        public UserLoginedOnOtherPlaceException()
        {
        }

        /// <summary>
        /// The formatter uses this constructor when deserializing. base(info, context) restores
        /// Message and the other Exception fields, and without it a serialized instance cannot be
        /// rebuilt.
        /// </summary>
        protected UserLoginedOnOtherPlaceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 用户未登录（服务端抛出）
    /// </summary>
    [Serializable]
    public class UserNotLoginedException : Exception
    {
        public UserNotLoginedException()
        {
        }

        protected UserNotLoginedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 会话不存在（服务端抛出）
    /// </summary>
    [Serializable]
    public class SessionDoNotExistException : Exception
    {
        public SessionDoNotExistException()
        {
        }

        protected SessionDoNotExistException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 绑定的机器码超过上限（服务端抛出）
    /// </summary>
    [Serializable]
    public class MachineCodeOverLimitException : Exception
    {
        public MachineCodeOverLimitException()
        {
        }

        protected MachineCodeOverLimitException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 加密狗验证失败（服务端抛出）
    /// </summary>
    [Serializable]
    public class DongleValidateException : Exception
    {
        public DongleValidateException()
        {
        }

        protected DongleValidateException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 加密狗验证失败，且绑定的机器码超过上限（服务端抛出）
    /// </summary>
    [Serializable]
    public class DongleValidateAndMachineCodeOverLimitException : Exception
    {
        public DongleValidateAndMachineCodeOverLimitException()
        {
        }

        protected DongleValidateAndMachineCodeOverLimitException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 数据中心请求失败（服务端抛出）
    /// </summary>
    [Serializable]
    public class DataCenterRequestException : Exception
    {
        public DataCenterRequestException()
        {
        }

        protected DataCenterRequestException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// 剩余字数不足（服务端抛出）
    /// </summary>
    [Serializable]
    public class WordsIsNotEnoughException : Exception
    {
        /// <summary>
        /// Leaves CheckWords and RemainWords at 0; they must be set after construction to carry
        /// real counts.
        /// </summary>
        public WordsIsNotEnoughException()
        {
        }

        protected WordsIsNotEnoughException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // GetValue throws SerializationException when a key is missing, so these names must
            // match those written in GetObjectData. nameof ties both sides to the property names.
            CheckWords = (int)info.GetValue(nameof(CheckWords), typeof(int));
            // For example, CheckWords 1200 and RemainWords 800 written by GetObjectData come back
            // here unboxed as the same ints.
            RemainWords = (int)info.GetValue(nameof(RemainWords), typeof(int));
        }

        /// <summary>
        /// 本次需要的字数
        /// </summary>
        public int CheckWords { get; set; }

        /// <summary>
        /// 剩余字数
        /// </summary>
        public int RemainWords { get; set; }

        /// <summary>
        /// Overridden so the two counts travel with the exception; the base data alone would drop
        /// them.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Called first to store the base Exception fields. The deserializing constructor's
            // base(info, context) reads them and throws if they are absent.
            base.GetObjectData(info, context);
            info.AddValue(nameof(CheckWords), CheckWords);
            info.AddValue(nameof(RemainWords), RemainWords);
        }
    }

    /// <summary>
    /// 账号已过期（服务端抛出）
    /// </summary>
    [Serializable]
    public class DueDateIsExpiredException : Exception
    {
        public DueDateIsExpiredException()
        {
        }

        protected DueDateIsExpiredException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads the key written by GetObjectData below, asking for DateTimeOffset? so the date
            // may be absent.
            DueDate = (DateTimeOffset?)info.GetValue(nameof(DueDate), typeof(DateTimeOffset?));
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTimeOffset? DueDate { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(DueDate), DueDate);
        }
    }

    /// <summary>
    /// 源语言与检测到的语言不符（服务端抛出）
    /// </summary>
    [Serializable]
    public class SourceLanguageIsWrongException : Exception
    {
        public SourceLanguageIsWrongException()
        {
        }

        protected SourceLanguageIsWrongException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The enum is stored boxed and unboxed here by the cast, so both the key and the
            // LanguageType type must match what GetObjectData writes.
            DetectedLanguageType = (LanguageType)info.GetValue(nameof(DetectedLanguageType), typeof(LanguageType));
        }

        /// <summary>
        /// 检测到的源语言
        /// </summary>
        public LanguageType DetectedLanguageType { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(DetectedLanguageType), DetectedLanguageType);
        }
    }
}
