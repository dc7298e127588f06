/*
 * Serializable parameters for PdfConvertAsync, where the input stream is passed separately and
 * StreamLength gives its length.
 */
using System;
using Core.Model;

namespace Core.ClientService.DataContract
{
    [Serializable]
    public class PdfConvertParam
    {
        public Guid MessageId { get; set; }

        /// <summary>
        /// 输入文件名
        /// </summary>
        public string FileName { get; set; }

        public int BlockSize { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        public LanguageType Language { get; set; }

        public PdfConvertType PdfConvertType { get; set; }

        public PdfConvertMode PdfConvertMode { get; set; }

        public PdfFixSettings PdfFixSettings { get; set; }

        /// <summary>
        /// 输入流的长度
        /// </summary>
        public long StreamLength { get; set; }

        public override string ToString()
        {
            // FileName, BlockSize and Language are left out; PdfFixSettings is printed through its
            // own ToString.
            return $"{nameof(this.MessageId)}:{this.MessageId}, {nameof(this.PdfConvertType)}:{this.PdfConvertType}, {nameof(this.PdfConvertMode)}:{this.PdfConvertMode}, {nameof(this.PdfFixSettings)}:{this.PdfFixSettings}, {nameof(this.StreamLength)}:{this.StreamLength}";
        }
    }
}
