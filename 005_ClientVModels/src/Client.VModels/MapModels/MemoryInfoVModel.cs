/*
 * Bindable memory entry that pairs source and target item text with a count. Each setter raises
 * PropertyChanged only when the value actually changes.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class MemoryInfoVModel : BindableBase
    {
        private string _ItemSource;
        private string _ItemTarget;
        private int _ItemCount;
        public string ItemSource { get => _ItemSource; set => SetProperty(ref _ItemSource, value); }
        public string ItemTarget { get => _ItemTarget; set => SetProperty(ref _ItemTarget, value); }
        public int ItemCount { get => _ItemCount; set => SetProperty(ref _ItemCount, value); }
    }
}
