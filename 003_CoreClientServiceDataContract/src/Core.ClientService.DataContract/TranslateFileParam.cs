/*
 * Serializable pair of a message id and an Index, sent to translate one split part.
 */
using System;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 翻译第Index个拆分文件的参数
    /// </summary>
    [Serializable]
    public class TranslateFileParam
    {
        public Guid MessageId { get; set; }

        public int Index { get; set; }
    }
}
