/*
 * Bindable palette entry with a name, path, core color string, current name and the flags
 * IsChecked and IsCustom. SetProperty compares strings by value, so assigning an equal string,
 * even a new instance, raises no PropertyChanged.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class PaletteModelVModel : BindableBase
    {
        private string _Name;
        private string _Path;
        private string _CoreColor;
        private string _CurrentName;
        private bool _IsChecked;
        private bool _IsCustom;
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string Path { get => _Path; set => SetProperty(ref _Path, value); }
        public string CoreColor { get => _CoreColor; set => SetProperty(ref _CoreColor, value); }
        public string CurrentName { get => _CurrentName; set => SetProperty(ref _CurrentName, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
        public bool IsCustom { get => _IsCustom; set => SetProperty(ref _IsCustom, value); }
    }
}
