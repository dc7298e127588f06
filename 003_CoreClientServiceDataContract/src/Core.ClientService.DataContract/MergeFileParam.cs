/*
 * Serializable merge parameter carrying only a MessageId Guid; ToString prints it as "MessageId:"
 * followed by the Guid.
 */
using System;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 合并文件的参数
    /// </summary>
    [Serializable]
    public class MergeFileParam
    {
        /// <summary>
        /// Uid
        /// </summary>
        public Guid MessageId { get; set; }

        public override string ToString()
        {
            return $"{nameof(this.MessageId)}:{this.MessageId}";
        }
    }
}
