namespace Core.Model
{
    /// <summary>
    /// Values step by ten, from Pdf 0 to Html 70 (0x46). Pdf is 0, so an unset field reads as Pdf.
    /// Keep values fixed, since the enum is stored as its number.
    /// </summary>
    [System.Serializable]
    public enum FileType
    {
        /// <summary>
        /// PDF文档
        /// </summary>
        Pdf = 0x0000,

        /// <summary>
        /// 文本
        /// </summary>
        Txt = 0x000a,

        /// <summary>
        /// Word文档
        /// </summary>
        Docx = 0x0014,

        /// <summary>
        /// Excel电子表格
        /// </summary>
        Xlsx = 0x001e,

        /// <summary>
        /// PowerPoint演示文稿
        /// </summary>
        Pptx = 0x0028,

        /// <summary>
        /// OpenOffice Writer文档
        /// </summary>
        Odt = 0x0032,

        /// <summary>
        /// 图片
        /// </summary>
        Image = 0x003c,
        /// <summary>
        /// HTML
        /// </summary>
        Html = 0x0046
    }
}
