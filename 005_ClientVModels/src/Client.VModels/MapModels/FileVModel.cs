/*
 * Bindable summary of a file holding an id, name, creation time, language pair, a memory count and
 * a file type, converted to and from File by FileMapper.
 */
using Core.Model;
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class FileVModel : BindableBase
    {
        private Guid _Id;

        /// <summary>
        /// 文件名
        /// </summary>
        private string _Name;

        /// <summary>
        /// DateTimeOffset keeps the offset it was given; a value never set reads
        /// DateTimeOffset.MinValue.
        /// </summary>
        private DateTimeOffset _CreateTime;

        private LanguageType _SrcLanguageType;

        private LanguageType _TgtLanguageType;

        /// <summary>
        /// Plain int with no bounds check; a new instance reads 0.
        /// </summary>
        private int _MemoryCount;

        private FileType _FileType;
        public Guid Id { get => _Id; set => SetProperty(ref _Id, value); }
        /// <summary>
        /// 文件名
        /// </summary>
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public DateTimeOffset CreateTime { get => _CreateTime; set => SetProperty(ref _CreateTime, value); }
        public LanguageType SrcLanguageType { get => _SrcLanguageType; set => SetProperty(ref _SrcLanguageType, value); }
        public LanguageType TgtLanguageType { get => _TgtLanguageType; set => SetProperty(ref _TgtLanguageType, value); }
        public int MemoryCount { get => _MemoryCount; set => SetProperty(ref _MemoryCount, value); }
        public FileType FileType { get => _FileType; set => SetProperty(ref _FileType, value); }
    }
}
