namespace Core.Model
{
    /// <summary>
    /// Undefined is -1, so default(TranslateEngineType) is CoreMemoryLib 0, not Undefined. Most
    /// engines step by ten.
    /// </summary>
    [System.Serializable]
    public enum TranslateEngineType
    {
        //计算过程中的准确度显示
        Undefined = -1,

        /// <summary>
        /// 系统库
        /// </summary>
        CoreMemoryLib = 0,
        /// <summary>
        /// 私有库
        /// </summary>
        UserMemoryLib = 0x000A,
        /// <summary>
        /// 互联网
        /// </summary>
        Uth = 0x0014,
        /// <summary>
        /// 搜狗
        /// </summary>
        Sogou = 0x001e,
        /// <summary>
        /// 谷歌
        /// </summary>
        Google = 0x0028,

        /// <summary>
        /// YY翻译--泛娱君
        /// </summary>
        FanYiJun = 0x0032,

        /// <summary>
        /// 日常口语
        /// </summary>
        NewTranxNormal = 0x003c,
        /// <summary>
        /// 国际工程
        /// </summary>
        NewTranxInternationalProject = 0x0046,
        /// <summary>
        /// 金融财经
        /// </summary>
        NewTranxFinancial = 0x0050,
        /// <summary>
        /// 法律合同
        /// </summary>
        NewTranxLegalContract = 0x005a,
        /// <summary>
        /// 专利
        /// </summary>
        NewTranxPatent = 0x0064,
        /// <summary>
        /// 生物医药
        /// </summary>
        NewTranxBiologicalMedicine = 0X006e,
        /// <summary>
        /// 互联网/IT/通信
        /// </summary>
        NewTranxItCommunication = 0X006f,
        /// <summary>
        /// 旅游/日常口语
        /// </summary>
        NewTranxTravelingSpokenLanguage = 0X0070,
        /// <summary>
        /// 新闻传媒/政府事务
        /// </summary>
        NewTranxNewsMedia = 0X0071,
        /// <summary>
        /// Mt is 120. The NewTranx sub-domains before it are consecutive, 110 to 113, and so are
        /// the Atman ones after it, 130 to 135.
        /// </summary>
        Mt = 0X0078,

        /// <summary>
        /// 医学
        /// </summary>
        AtmanMedical = 0x0082,
        /// <summary>
        /// 政府/社会人文
        /// </summary>
        AtmanPolitical = 0x0083,
        /// <summary>
        /// 法律
        /// </summary>
        AtmanLaw = 0x0084,
        /// <summary>
        /// 电学
        /// </summary>
        AtmanPatentElectrical = 0x0085,
        /// <summary>
        /// 计算机/互联网/通信
        /// </summary>
        AtmanTechnology = 0x0086,
        /// <summary>
        /// 金融/经济
        /// </summary>
        AtmanFinance = 0x0087,
        Niu = 0x008c,
        /// <summary>
        /// Niu2 has no explicit value, so it is Niu + 1 (141). An unvalued member added after it
        /// would take 142.
        /// </summary>
        Niu2,
        Baidu = 0x0096,
        YouDao = 0x00a0,
        Bing = 0x00aa,
        Papago = 0x00b4
    }
}
