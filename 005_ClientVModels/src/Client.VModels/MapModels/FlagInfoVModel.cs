/*
 * Bindable language flag: an index, a language code, a display name, three image URL strings and
 * three independent selection booleans, each raising PropertyChanged only on change.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class FlagInfoVModel : BindableBase
    {
        private int _Index;
        private string _LangCode;
        private string _Name;
        private string _ImageUrl;
        private string _ImageUrlSmall;
        private string _ImageUrlChecked;
        private bool _IsSelected;
        private bool _IsSourceLang;
        private bool _IsTargetLang;
        public int Index { get => _Index; set => SetProperty(ref _Index, value); }
        public string LangCode { get => _LangCode; set => SetProperty(ref _LangCode, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string ImageUrl { get => _ImageUrl; set => SetProperty(ref _ImageUrl, value); }
        public string ImageUrlSmall { get => _ImageUrlSmall; set => SetProperty(ref _ImageUrlSmall, value); }
        public string ImageUrlChecked { get => _ImageUrlChecked; set => SetProperty(ref _ImageUrlChecked, value); }
        /// <summary>
        /// IsSelected, IsSourceLang and IsTargetLang are separate fields. Nothing here keeps them
        /// exclusive, so any such rule must come from the code that sets them.
        /// </summary>
        public bool IsSelected { get => _IsSelected; set => SetProperty(ref _IsSelected, value); }
        public bool IsSourceLang { get => _IsSourceLang; set => SetProperty(ref _IsSourceLang, value); }
        public bool IsTargetLang { get => _IsTargetLang; set => SetProperty(ref _IsTargetLang, value); }
    }
}
