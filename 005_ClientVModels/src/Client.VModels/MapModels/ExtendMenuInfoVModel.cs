/*
 * Adds a bindable MemoryLists to a menu item. Assigning a new collection raises PropertyChanged,
 * while adds and removes raise CollectionChanged.
 */
using System.Collections.ObjectModel;

namespace Client.MapModels
{
    public class ExtendMenuInfoVModel : MenuInfoVModel
    {
        private ObservableCollection<MemoryInfoVModel> _MemoryLists;
        public ObservableCollection<MemoryInfoVModel> MemoryLists { get => _MemoryLists; set => SetProperty(ref _MemoryLists, value); }
    }
}
