namespace Core.Model
{
    /// <summary>
    /// Finish 3 is the highest value. Member TS_PdfConvertStep is 0 and shares its name with an
    /// enum type.
    /// </summary>
    [System.Serializable]
    public enum CS_PdfConvertStep : int
    {
        /// <summary>
        /// 对PDF文件进行转换
        /// </summary>
        TS_PdfConvertStep = 0,
        /// <summary>
        /// 从Ftp下载转换后的文档到本地
        /// </summary>
        FtpToLocal = 1,
        /// <summary>
        /// 从本地发送转换后的文档到Client
        /// </summary>
        ToClient = 2,
        Finish = 3,
    }
}
