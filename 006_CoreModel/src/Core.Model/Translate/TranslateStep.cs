namespace Core.Model
{
    /// <summary>
    /// Explicit values 0 to 4, stored as int. ConvertBeforeStep shares its name with the
    /// ConvertBeforeStep enum.
    /// </summary>
    [System.Serializable]
    public enum TranslateStep : int
    {
        /// <summary>
        /// 转换前步骤：
        /// 1、可编辑Doc|Pdf转docx和可编辑的非Doc|pdf 合并在一起转换
        /// 2、不可编辑的Doc|pdf转
        /// </summary>
        ConvertBeforeStep = 0,
        /// <summary>
        /// 切分
        /// </summary>
        Split = 1,
        /// <summary>
        /// 翻译
        /// </summary>
        Translate = 2,
        /// <summary>
        /// 组装
        /// </summary>
        Assemble = 3,
        /// <summary>
        /// 转换后步骤：
        /// 1、合并可编辑的非Doc|pdf与不可编辑的Doc|Pdf统一转为Pdf，在按类型进行分拆
        /// </summary>
        ConvertAfter = 4
    }
}
