/*
 * Bindable brush entry. Each setter goes through Prism's SetProperty, which raises PropertyChanged
 * only when the new value differs.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class BrushVModel : BindableBase
    {
        private int _Index;
        private string _Name;
        private string _Value;
        public int Index { get => _Index; set => SetProperty(ref _Index, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string Value { get => _Value; set => SetProperty(ref _Value, value); }
    }
}
