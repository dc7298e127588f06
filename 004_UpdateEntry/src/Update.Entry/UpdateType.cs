namespace Update.Entry
{
    /// <summary>
    /// 要更新的产品：决定启动哪个更新器及传给它的参数
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// Each member's name becomes the LocalApplicationData folder for that product's update
        /// logs and temp files.
        /// </summary>
        TELBEZO,
        DrariniaConverter,
        SyteZa,
    }
}
