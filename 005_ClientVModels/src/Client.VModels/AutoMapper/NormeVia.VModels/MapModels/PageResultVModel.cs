/*
 * Bindable page of results: Result holds the items and ToltalCount a total, each setter raising
 * PropertyChanged only when the value differs.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace NormeVia.VModels.NormeVia.MapModels
{
    public class PageResultVModel<T> : BindableBase
    {
        private ObservableCollection<T> _Result;

        private int _ToltalCount;
        public ObservableCollection<T> Result { get => _Result; set => SetProperty(ref _Result, value); }
        public int ToltalCount { get => _ToltalCount; set => SetProperty(ref _ToltalCount, value); }
    }
}
