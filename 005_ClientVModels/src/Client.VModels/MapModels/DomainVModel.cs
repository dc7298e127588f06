/*
 * Bindable tree node for a domain: Content and Depth describe it, and Domains holds child nodes of
 * the same type, so trees of any depth can be represented.
 */
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;

namespace Client.MapModels
{
    public class DomainVModel : BindableBase
    {
        private Guid _Id;

        /// <summary>
        /// 领域名称
        /// </summary>
        private string _Content;

        /// <summary>
        /// 领域级别
        /// </summary>
        private int _Depth;

        /// <summary>
        /// Replacing the collection notifies through SetProperty by reference; adding or removing
        /// children raises only the collection's own CollectionChanged.
        /// </summary>
        private ObservableCollection<DomainVModel> _Domains;
        public Guid Id { get => _Id; set => SetProperty(ref _Id, value); }
        /// <summary>
        /// 领域名称
        /// </summary>
        public string Content { get => _Content; set => SetProperty(ref _Content, value); }
        /// <summary>
        /// 领域级别
        /// </summary>
        public int Depth { get => _Depth; set => SetProperty(ref _Depth, value); }
        public ObservableCollection<DomainVModel> Domains { get => _Domains; set => SetProperty(ref _Domains, value); }
    }
}
