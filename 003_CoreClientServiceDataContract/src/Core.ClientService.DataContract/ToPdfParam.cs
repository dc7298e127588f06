using System;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 文档转PDF的参数
    /// </summary>
    [Serializable]
    public class ToPdfParam
    {
        public Guid MessageId { get; set; }

        /// <summary>
        /// 输入文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 输入流的长度
        /// </summary>
        public long StreamLength { get; set; }
    }
}
