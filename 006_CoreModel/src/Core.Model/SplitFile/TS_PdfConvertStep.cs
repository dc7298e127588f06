namespace Core.Model
{
    /// <summary>
    /// Steps 0 to 2. ToLocal and ToFtp share their numbers with TS_TranslateStep.
    /// </summary>
    [System.Serializable]
    public enum TS_PdfConvertStep : int
    {
        /// <summary>
        /// 从Client到FTP的文件下载到本地
        /// </summary>
        ToLocal = 0,
        /// <summary>
        /// 对PDF文件进行转换
        /// </summary>
        PdfConvertStep = 1,
        /// <summary>
        /// 转换后文件从本地发送到FTP
        /// </summary>
        ToFtp = 2,
    }
}
