using System;
using System.IO;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 文件返回实体类
    /// </summary>
    [Serializable]
    public class FileResult
    {
        /// <summary>
        /// 翻译流的长度
        /// </summary>
        public long StreamLength { get; set; }

        /// <summary>
        /// 目标文件名
        /// </summary>
        public string TgtFileName { get; set; }

        /// <summary>
        /// 流
        /// </summary>
        [field: NonSerialized]
        public Stream Stream { get; set; }
    }
}
