/*
 * Bindable style with its palette list. ColorNames is a plain List, so adding or removing entries
 * sends no notice. Only assigning a different list instance updates bindings.
 */
using Prism.Mvvm;
using System.Collections.Generic;

namespace Client.MapModels
{
    public class StyleToColorVModel : BindableBase
    {
        private string _StyleName;
        private bool _IsChecked;
        private List<PaletteModelVModel> _ColorNames;
        public string StyleName { get => _StyleName; set => SetProperty(ref _StyleName, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
        public List<PaletteModelVModel> ColorNames { get => _ColorNames; set => SetProperty(ref _ColorNames, value); }
    }
}
