/*
 * Bindable row for one file: its id, name, source and target item text, item count, and the join
 * time and type as display strings, plus export progress and two selection flags. Every setter
 * uses SetProperty, so bound views refresh only on a real change. Assigning the same value again
 * raises nothing.
 */
using Prism.Mvvm;

namespace Client.MapModels
{
    public class FileInfoVModel : BindableBase
    {
        private long _ID;
        private string _Name;
        private string _ItemSource;
        private string _ItemTarget;
        private int _ItemCount;
        private string _JoinTime;
        private string _FileType;
        private double _ExportPercent;
        private bool _IsExporting;
        private bool _IsSelected;
        private bool _IsChecked;
        public long ID { get => _ID; set => SetProperty(ref _ID, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string ItemSource { get => _ItemSource; set => SetProperty(ref _ItemSource, value); }
        public string ItemTarget { get => _ItemTarget; set => SetProperty(ref _ItemTarget, value); }
        public int ItemCount { get => _ItemCount; set => SetProperty(ref _ItemCount, value); }
        public string JoinTime { get => _JoinTime; set => SetProperty(ref _JoinTime, value); }
        public string FileType { get => _FileType; set => SetProperty(ref _FileType, value); }
        /// <summary>
        /// Plain double with no clamping. Whatever the exporter assigns, including values past the
        /// end of a progress bar's range, goes straight to the binding.
        /// </summary>
        public double ExportPercent { get => _ExportPercent; set => SetProperty(ref _ExportPercent, value); }
        public bool IsExporting { get => _IsExporting; set => SetProperty(ref _IsExporting, value); }
        public bool IsSelected { get => _IsSelected; set => SetProperty(ref _IsSelected, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
    }
}
