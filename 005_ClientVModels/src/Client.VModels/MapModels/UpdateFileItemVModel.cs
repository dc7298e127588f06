/*
 * Bindable pair of an item id and target text, each raising change notification only when its
 * value changes.
 */
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class UpdateFileItemVModel : BindableBase
    {
        private Guid _Id;

        private string _TgtContent;
        public Guid Id { get => _Id; set => SetProperty(ref _Id, value); }
        public string TgtContent { get => _TgtContent; set => SetProperty(ref _TgtContent, value); }
    }
}
