namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// 记忆库句对的日期筛选
    /// </summary>
    public enum MemoryDateType
    {
        All,
        /// <summary>
        /// Declaration order sets the values 0, 1 and 2, so reordering changes any stored numbers.
        /// </summary>
        Rencent7,
        Custom
    }
}
