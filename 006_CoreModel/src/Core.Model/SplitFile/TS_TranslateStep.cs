namespace Core.Model
{
    /// <summary>
    /// Steps 0 to 2, stored as int. ToLocal and ToFtp match TS_PdfConvertStep.
    /// </summary>
    [System.Serializable]
    public enum TS_TranslateStep : int
    {
        /// <summary>
        /// 从Client到FTP的文件下载到本地
        /// </summary>
        ToLocal = 0,
        /// <summary>
        /// 对文件进行翻译
        /// </summary>
        TranslateStep = 1,
        /// <summary>
        /// 翻译后文件从本地发送到FTP
        /// </summary>
        ToFtp = 2,
    }
}
