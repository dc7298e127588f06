/*
 * Bindable view model of a library file: owner, file type, size, three paths, a language pair and
 * its list of items, each setter notifying through SetProperty only on a changed value. Replacing
 * FileItems with another collection notifies bindings, while adding or removing items inside it
 * raises only the collection's CollectionChanged. The item list uses FileItemVModel, so mapping it
 * needs the FileItem map as well as this one.
 */
using Core.Model;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;

namespace Client.MapModels
{
    public class FileLibVModel : BindableBase
    {
        /// <summary>
        /// 文件归属用户
        /// </summary>
        private Guid _UserId;

        /// <summary>
        /// Enum field that reads its zero value on a new instance until assigned.
        /// </summary>
        private FileType _FileType;

        /// <summary>
        /// 文件大小
        /// </summary>
        private long _FileSize;

        /// <summary>
        /// Source, converted and target paths are three independent strings; none is derived from
        /// another here, and any of them may be null.
        /// </summary>
        private string _SrcFullPath;

        private string _ConvertedFullPath;

        private string _TgtFullPath;

        /// <summary>
        /// 文件名
        /// </summary>
        private string _FileName;

        /// <summary>
        /// Source and target languages are stored separately, so an equal value in both is not
        /// rejected.
        /// </summary>
        private LanguageType _SrcLanguageType;

        private LanguageType _TgtLanguageType;

        /// <summary>
        /// 项列表
        /// </summary>
        private ObservableCollection<FileItemVModel> _FileItems;
        /// <summary>
        /// 文件归属用户
        /// </summary>
        public Guid UserId { get => _UserId; set => SetProperty(ref _UserId, value); }
        public FileType FileType { get => _FileType; set => SetProperty(ref _FileType, value); }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get => _FileSize; set => SetProperty(ref _FileSize, value); }
        public string SrcFullPath { get => _SrcFullPath; set => SetProperty(ref _SrcFullPath, value); }
        public string ConvertedFullPath { get => _ConvertedFullPath; set => SetProperty(ref _ConvertedFullPath, value); }
        public string TgtFullPath { get => _TgtFullPath; set => SetProperty(ref _TgtFullPath, value); }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get => _FileName; set => SetProperty(ref _FileName, value); }
        public LanguageType SrcLanguageType { get => _SrcLanguageType; set => SetProperty(ref _SrcLanguageType, value); }
        public LanguageType TgtLanguageType { get => _TgtLanguageType; set => SetProperty(ref _TgtLanguageType, value); }
        /// <summary>
        /// 项列表
        /// </summary>
        public ObservableCollection<FileItemVModel> FileItems { get => _FileItems; set => SetProperty(ref _FileItems, value); }
    }
}
