/*
 * Bindable file-type choice with a name, an image path, a tag and a check state.
 */
using Core.Model;
using Prism.Mvvm;

namespace Client.MapModels
{
    public class FileTypeVModel : BindableBase
    {
        private string _Name;
        private string _ImgPath;
        private string _Tag;
        private bool _IsChecked;
        private FileType? _FileType;
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string ImgPath { get => _ImgPath; set => SetProperty(ref _ImgPath, value); }
        public string Tag { get => _Tag; set => SetProperty(ref _Tag, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
        /// <summary>
        /// Nullable, so an entry can exist without standing for any FileType value. Null equals
        /// null, so reassigning null raises nothing.
        /// </summary>
        public FileType? FileType { get => _FileType; set => SetProperty(ref _FileType, value); }
    }
}
