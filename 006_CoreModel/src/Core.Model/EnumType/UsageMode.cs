namespace Core.Model
{
    /// <summary>
    /// Normal is 0, so an unset value reads as normal use.
    /// </summary>
    public enum UsageMode
    {
        /// <summary>
        /// 正常使用
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 试用
        /// </summary>
        Test = 1
    }
}
