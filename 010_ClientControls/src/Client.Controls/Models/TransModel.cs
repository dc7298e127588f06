/*
 * Source and target languages and file paths for a translation; as auto-properties they raise no
 * change notifications.
 */
using Client.Common.ViewModel;
using Core.Model;

namespace Client.Controls.Base
{
    /// <summary>
    /// 翻译实体
    /// </summary>
    public class TransModel:ViewModelBase
    {
        public LanguageType SourceLang { get; set; }
        public LanguageType TargetLang { get; set; }
        public string SourcePath { get; set; }
        public string TargetPath { get; set; }

    }
}
