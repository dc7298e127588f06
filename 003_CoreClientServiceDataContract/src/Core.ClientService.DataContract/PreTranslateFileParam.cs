/*
 * Serializable parameters for PreTranslateFileAsync: language pair, file name and stream length,
 * plus output, bilingual layout, detection, page and mode options. The stream itself goes in a
 * separate argument.
 */
using System;
using Core.Model;

namespace Core.ClientService.DataContract
{
    [Serializable]
    public class PreTranslateFileParam
    {
        public Guid MessageId { get; set; }

        public LanguageType SrcLanguageType { get; set; }

        public LanguageType TgtLanguageType { get; set; }

        /// <summary>
        /// 翻译流的长度
        /// </summary>
        public long StreamLength { get; set; }

        public string FileName { get; set; }

        public TgtFileTypeForPdfOrImage TgtFileTypeForPdfOrImage { get; set; }

        public bool IsBilingual { get; set; }

        /// <summary>
        /// Nullable, so "not set" is kept distinct from an explicit true or false.
        /// </summary>
        public bool? IsSrcBefore { get; set; }

        /// <summary>
        /// 是否将中间文件保存为XLSX（Debug用）
        /// </summary>
        public bool IsSaveDebugXlsx { get; set; }

        public bool IsDetectSrcLanguage { get; set; }

        /// <summary>
        /// Nullable; null leaves the option unset.
        /// </summary>
        public int? PreviousPages { get; set; }

        public TranslateMode TranslateMode { get; set; }

        public string TranslateEngineType { get; set; }

        public int? SplitPages { get; set; }

        public override string ToString()
        {
            // The language pair prints unlabeled as source=>target. TranslateEngineType and
            // StreamLength are omitted, and null nullable values print as empty text.
            return $"{nameof(MessageId)}:{MessageId}, " +
                   $"{SrcLanguageType}=>{TgtLanguageType}," +
                   $" {FileName}, " +
                   $"{nameof(TgtFileTypeForPdfOrImage)}:{TgtFileTypeForPdfOrImage}, " +
                   $"{nameof(IsBilingual)}:{IsBilingual}, " +
                   $"{nameof(IsSrcBefore)}:{IsSrcBefore}, " +
                   $"{nameof(IsSaveDebugXlsx)}:{IsSaveDebugXlsx}, " +
                   $"{nameof(IsDetectSrcLanguage)}:{IsDetectSrcLanguage}, " +
                   $"{nameof(PreviousPages)}:{PreviousPages}, " +
                   $"{nameof(SplitPages)}:{SplitPages}, " +
                   $"{nameof(TranslateMode)}:{TranslateMode}";
        }
    }
}
