namespace Core.Model
{
    /// <summary>
    /// Two steps stored as int: ToLocal 0, then Split 1.
    /// </summary>
    [System.Serializable]
    public enum CS_PreTranslateStep : int
    {
        /// <summary>
        /// 发送原始文档到本地
        /// </summary>
        ToLocal = 0,

        /// <summary>
        /// 进行号切分
        /// </summary>
        Split = 1,
    }
}
