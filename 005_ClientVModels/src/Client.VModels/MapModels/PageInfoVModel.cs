/*
 * Bindable paging state. Nothing here keeps TotalPages in line with TotalCount and Size; for
 * example, 45 items at size 10 need 5 pages, and callers must compute and set that.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class PageInfoVModel : BindableBase
    {
        private int _Index;
        private int _Size;
        private int _TotalCount;
        private int _TotalPages;
        private bool _IsIndexChanged;
        public int Index { get => _Index; set => SetProperty(ref _Index, value); }
        public int Size { get => _Size; set => SetProperty(ref _Size, value); }
        public int TotalCount { get => _TotalCount; set => SetProperty(ref _TotalCount, value); }
        public int TotalPages { get => _TotalPages; set => SetProperty(ref _TotalPages, value); }
        public bool IsIndexChanged { get => _IsIndexChanged; set => SetProperty(ref _IsIndexChanged, value); }
    }
}
