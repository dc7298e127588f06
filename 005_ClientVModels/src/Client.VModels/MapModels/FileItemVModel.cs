/*
 * Bindable view model of one file item pairing source and target text with an engine type and a
 * sequence number; a new instance holds Guid.Empty, null strings, the enum's zero value and Seq 0.
 */
using Core.Model;
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class FileItemVModel : BindableBase
    {
        private Guid _Id;

        private string _SrcContent;

        private string _TgtContent;

        private TranslateEngineType _EngineType;

        private int _Seq;
        public Guid Id { get => _Id; set => SetProperty(ref _Id, value); }
        public string SrcContent { get => _SrcContent; set => SetProperty(ref _SrcContent, value); }
        public string TgtContent { get => _TgtContent; set => SetProperty(ref _TgtContent, value); }
        public TranslateEngineType EngineType { get => _EngineType; set => SetProperty(ref _EngineType, value); }
        public int Seq { get => _Seq; set => SetProperty(ref _Seq, value); }
    }
}
