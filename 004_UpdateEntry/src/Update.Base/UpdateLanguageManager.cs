using System;

namespace Update.Entry.Base
{
    /// <summary>
    /// There is one fixed language unit, and Lang has no setter, so it cannot be switched at
    /// runtime.
    /// </summary>
    public static class UpdateLanguageManager
    {
        /// <summary>
        /// 更新界面的文字（zh-CN）
        /// </summary>
        public static UpdateLangUnit Lang { get; } = new UpdateLangUnit(new Uri("zh-CN", UriKind.Relative));
    }
}
