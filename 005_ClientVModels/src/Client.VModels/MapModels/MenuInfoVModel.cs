/*
 * Bindable menu node that can nest. Items holds child nodes of the same type, so a menu tree is
 * built by filling Items at each level. Each node carries its own ActionCommand, header, image,
 * tag and state flags.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Client.MapModels
{
    public class MenuInfoVModel : BindableBase
    {
        private int _ID;
        private object _Tag;
        private string _Name;
        private string _Header;
        private string _ImgUrl;
        private bool _IsChecked;
        private bool _IsTop;
        private bool _Disabled;
        private ObservableCollection<MenuInfoVModel> _Items;
        private ICommand _ActionCommand;
        public int ID { get => _ID; set => SetProperty(ref _ID, value); }
        /// <summary>
        /// Typed object, so any payload fits. SetProperty compares it using the Equals of its
        /// runtime type.
        /// </summary>
        public object Tag { get => _Tag; set => SetProperty(ref _Tag, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string Header { get => _Header; set => SetProperty(ref _Header, value); }
        public string ImgUrl { get => _ImgUrl; set => SetProperty(ref _ImgUrl, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
        public bool IsTop { get => _IsTop; set => SetProperty(ref _IsTop, value); }
        public bool Disabled { get => _Disabled; set => SetProperty(ref _Disabled, value); }
        /// <summary>
        /// Null until assigned. Replacing the collection notifies bindings, while adding or
        /// removing children raises CollectionChanged on the collection itself.
        /// </summary>
        public ObservableCollection<MenuInfoVModel> Items { get => _Items; set => SetProperty(ref _Items, value); }
        public ICommand ActionCommand { get => _ActionCommand; set => SetProperty(ref _ActionCommand, value); }
    }
}
