using System;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 记忆库导入的参数
    /// </summary>
    [Serializable]
    public class ImportMemoryLibParam
    {
        /// <summary>
        /// Uid
        /// </summary>
        public Guid MessageId { get; set; }

        /// <summary>
        /// 记忆库id
        /// </summary>
        public long MemoryLibId { get; set; }

        /// <summary>
        /// 翻译流的长度
        /// </summary>
        public long StreamLength { get; set; }

        /// <summary>
        /// 导入文件名
        /// </summary>
        public string InputFileName { get; set; }

        /// <summary>
        /// Log text with MessageId and file name only; MemoryLibId and StreamLength are left out,
        /// and a null name prints as empty.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(this.MessageId)}:{this.MessageId}, {this.InputFileName}";
        }
    }
}
