using Core.Model;
using Prism.Mvvm;

namespace Client.MapModels
{
    /// <summary>
    /// One source-to-target direction; Count is not updated when memories change, and equal source
    /// and target values are not rejected.
    /// </summary>
    public class TranslateDirectionVModel : BindableBase
    {
        /// <summary>
        /// 源语言
        /// </summary>
        private LanguageType _SrcLanguageType;

        /// <summary>
        /// 目标语言
        /// </summary>
        private LanguageType _TgtLanguageType;

        /// <summary>
        /// 统计该语言方向下的记忆数量
        /// </summary>
        private int _Count;
        /// <summary>
        /// 源语言
        /// </summary>
        public LanguageType SrcLanguageType { get => _SrcLanguageType; set => SetProperty(ref _SrcLanguageType, value); }
        /// <summary>
        /// 目标语言
        /// </summary>
        public LanguageType TgtLanguageType { get => _TgtLanguageType; set => SetProperty(ref _TgtLanguageType, value); }
        /// <summary>
        /// 统计该语言方向下的记忆数量
        /// </summary>
        public int Count { get => _Count; set => SetProperty(ref _Count, value); }
    }
}
