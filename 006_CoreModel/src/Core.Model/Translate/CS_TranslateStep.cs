namespace Core.Model
{
    /// <summary>
    /// Finish 3 is the highest value. TS_TranslateStep is 0 and shares its name with an enum type.
    /// </summary>
    [System.Serializable]
    public enum CS_TranslateStep : int
    {
        /// <summary>
        /// 进行翻译
        /// </summary>
        TS_TranslateStep = 0,
        /// <summary>
        /// 从FTP下载翻译后文件到本地
        /// </summary>
        ToLocal = 1,
        /// <summary>
        /// 从本地发送翻译后的文件到Client
        /// </summary>
        ToClient = 2,
        Finish = 3,
    }
}
