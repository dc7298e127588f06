/*
 * Bindable memory library with an id, a name, a list of translation directions and a selection
 * flag.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;

namespace Client.MapModels
{
    public class MemoryLibVModel : BindableBase
    {
        private long _Id;

        /// <summary>
        /// 记忆库名称
        /// </summary>
        private string _Name;
        /// <summary>
        /// IsSelected reaches the other type in mapping only if that type has a matching member;
        /// otherwise it is left out.
        /// </summary>
        private bool _isselected;

        /// <summary>
        /// 该语言对下的方向列表
        /// </summary>
        ObservableCollection<TranslateDirectionVModel> _Directions;

        /// <summary>
        /// 该语言对下的方向列表
        /// </summary>
        public ObservableCollection<TranslateDirectionVModel> Directions { get => _Directions; set => SetProperty(ref _Directions, value); }

        /// <summary>
        /// Id is a long here, while the other view models use Guid ids.
        /// </summary>
        public long Id { get => _Id; set => SetProperty(ref _Id, value); }
        /// <summary>
        /// 记忆库名称
        /// </summary>
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }

        public bool IsSelected { get => _isselected; set => SetProperty(ref _isselected, value); }
    }
}
