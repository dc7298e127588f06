/*
 * Carries the settings for one export call as serializable data: the library file, whether output
 * is bilingual and in which order, a debug XLSX switch and the TranslateMode.
 */
using System;
using Core.Model;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 导出文件库中文件（翻译后）的参数
    /// </summary>
    [Serializable]
    public class ExportFileParam
    {
        public Guid MessageId { get; set; }

        public long FileLibId { get; set; }

        public bool IsBilingual { get; set; }

        public bool? IsSrcBefore { get; set; }

        /// <summary>
        /// 是否将中间文件保存为XLSX（Debug用）
        /// </summary>
        public bool IsSaveDebugXlsx { get; set; }

        public TranslateMode TranslateMode { get; set; }
    }
}
