namespace Core.Model
{
    /// <summary>
    /// Stored as int, so the explicit step numbers 0 to 3 must not be renumbered.
    /// </summary>
    [System.Serializable]
    public enum PdfConvertStep : int
    {
        /// <summary>
        /// 切分
        /// </summary>
        PdfSplit = 0,
        /// <summary>
        /// 转换
        /// </summary>
        Convert = 1,
        /// <summary>
        /// InterOp修正
        /// </summary>
        InterOpFix = 2,
        /// <summary>
        /// OpenXml修正
        /// </summary>
        OpenXmlFix = 3,
    }
}
