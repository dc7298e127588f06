/*
 * Bindable source and target text pair with an add timestamp.
 */
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class MemoryItemForAddVModel : BindableBase
    {
        private string _SrcContent;

        private string _TgtContent;

        /// <summary>
        /// The backing field is named _time, but AutoMapper matches the property AddTime; DateTime
        /// carries no offset, unlike the DateTimeOffset timestamps elsewhere.
        /// </summary>
        private DateTime _time;
        public string SrcContent { get => _SrcContent; set => SetProperty(ref _SrcContent, value); }
        public string TgtContent { get => _TgtContent; set => SetProperty(ref _TgtContent, value); }
        public DateTime AddTime { get => _time; set => SetProperty(ref _time, value); }
    }
}
