/*
 * Holds one row of a source/target pair list, together with flags for how each side is shown.
 * Every property goes through Prism's SetProperty, which stores the value and raises
 * PropertyChanged only when it differs from the current one. Lists of these rows can be paged
 * through FileItemsProvider into an AsyncVirtualizingCollection.
 */
using Prism.Mvvm;

namespace Client.Service.LocalService
{
    /// <summary>
    /// One row of the memory and file details lists: a source and target pair with its display state.
    /// </summary>
    public class MFModel : BindableBase
    {
        /// <summary>
        /// The backing fields hold the values, but assign through the properties so bindings are
        /// notified; writing a field directly raises nothing.
        /// </summary>
        private long _Id;
        private int _Index;
        private int _RangeCount;
        private string _Source;
        private string _Target;
        /// <summary>
        /// Source, Target and Target2 are plain strings, and nothing here checks or links them.
        /// </summary>
        private string _Target2;
        private string _SourceFlag;
        private string _TargetFlag;
        private string _Time;
        private string _LeftName;
        private string _RightName;
        private string _Info;
        private bool _IsOdd;
        private bool _IsChecked;
        private bool _IsLeftShowEdit;
        /// <summary>
        /// The display flags start true and the edit flags start false, so a new row shows both
        /// sides in display state until changed.
        /// </summary>
        private bool _IsLeftShowDisplay = true;
        private bool _IsLeftModify;
        private bool _IsLeftCenter;
        private bool _IsRightShowEdit;
        private bool _IsRightShowDisplay = true;
        private bool _IsRightModify;
        private bool _IsRightCenter;
        public long Id { get => _Id; set => SetProperty(ref _Id, value); }
        public int Index { get => _Index; set => SetProperty(ref _Index, value); }
        public int RangeCount { get => _RangeCount; set => SetProperty(ref _RangeCount, value); }
        public string Source { get => _Source; set => SetProperty(ref _Source, value); }
        public string Target { get => _Target; set => SetProperty(ref _Target, value); }
        public string Target2 { get => _Target2; set => SetProperty(ref _Target2, value); }
        public string SourceFlag { get => _SourceFlag; set => SetProperty(ref _SourceFlag, value); }
        public string TargetFlag { get => _TargetFlag; set => SetProperty(ref _TargetFlag, value); }
        public string Time { get => _Time; set => SetProperty(ref _Time, value); }
        public string LeftName { get => _LeftName; set => SetProperty(ref _LeftName, value); }
        public string RightName { get => _RightName; set => SetProperty(ref _RightName, value); }
        public string Info { get => _Info; set => SetProperty(ref _Info, value); }
        /// <summary>
        /// IsOdd and IsChecked are set by callers; nothing here derives IsOdd from Index.
        /// </summary>
        public bool IsOdd { get => _IsOdd; set => SetProperty(ref _IsOdd, value); }
        public bool IsChecked { get => _IsChecked; set => SetProperty(ref _IsChecked, value); }
        /// <summary>
        /// The left and right sides each have the same four flags (show edit, show display, modify,
        /// centre). Nothing here keeps ShowEdit and ShowDisplay opposite, so callers must set both.
        /// </summary>
        public bool IsLeftShowEdit { get => _IsLeftShowEdit; set => SetProperty(ref _IsLeftShowEdit, value); }
        public bool IsLeftShowDisplay { get => _IsLeftShowDisplay; set => SetProperty(ref _IsLeftShowDisplay, value); }
        public bool IsLeftModify { get => _IsLeftModify; set => SetProperty(ref _IsLeftModify, value); }
        public bool IsLeftCenter { get => _IsLeftCenter; set => SetProperty(ref _IsLeftCenter, value); }
        public bool IsRightShowEdit { get => _IsRightShowEdit; set => SetProperty(ref _IsRightShowEdit, value); }
        public bool IsRightShowDisplay { get => _IsRightShowDisplay; set => SetProperty(ref _IsRightShowDisplay, value); }
        public bool IsRightModify { get => _IsRightModify; set => SetProperty(ref _IsRightModify, value); }
        public bool IsRightCenter { get => _IsRightCenter; set => SetProperty(ref _IsRightCenter, value); }
    }
}
