/*
 * Bindable memory entry holding an id, a creation time, source and target languages, and source
 * and target text; each setter notifies only when the value changes.
 */
using Core.Model;
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class MemoryItemVModel : BindableBase
    {
        /// <summary>
        /// Reads Guid.Empty until assigned, for example when the instance is built directly rather
        /// than mapped.
        /// </summary>
        private Guid _Id;

        /// <summary>
        /// 条目创建时间
        /// </summary>
        private DateTimeOffset _CreateTime;

        /// <summary>
        /// The language pair is stored as two fields; nothing here checks that they differ or that
        /// the texts match these languages.
        /// </summary>
        private LanguageType _SrcLanguageType;

        private LanguageType _TgtLanguageType;

        /// <summary>
        /// 源内容
        /// </summary>
        private string _SrcContent;

        /// <summary>
        /// 目标内容
        /// </summary>
        private string _TgtContent;
        public Guid Id { get => _Id; set => SetProperty(ref _Id, value); }
        /// <summary>
        /// 条目创建时间
        /// </summary>
        public DateTimeOffset CreateTime { get => _CreateTime; set => SetProperty(ref _CreateTime, value); }
        public LanguageType SrcLanguageType { get => _SrcLanguageType; set => SetProperty(ref _SrcLanguageType, value); }
        public LanguageType TgtLanguageType { get => _TgtLanguageType; set => SetProperty(ref _TgtLanguageType, value); }
        /// <summary>
        /// 源内容
        /// </summary>
        public string SrcContent { get => _SrcContent; set => SetProperty(ref _SrcContent, value); }
        /// <summary>
        /// 目标内容
        /// </summary>
        public string TgtContent { get => _TgtContent; set => SetProperty(ref _TgtContent, value); }
    }
}
