namespace Core.Model
{
    /// <summary>
    /// undefined is 0x7ffe (32766), not 0, and zs is 0, so default(LanguageType) and any unset
    /// field read as zs, never undefined. Every other code steps by ten, from en 10 (0x0a) up to sr
    /// 320 (0x140). Order in the source does not matter, only the numbers, which are stored and
    /// must stay fixed. ToString yields the lowercase member name, for example "en".
    /// </summary>
    [System.Serializable]
    public enum LanguageType
    {
        /// <summary>
        /// 未定义语言
        /// </summary>
        undefined = 0x7ffe,
        /// <summary>
        /// 简体中文
        /// </summary>
        zs = 0,
        /// <summary>
        /// 英语
        /// </summary>
        en = 0x000a,
        /// <summary>
        /// 繁体中文
        /// </summary>
        zt = 0x0014,
        /// <summary>
        /// 俄语
        /// </summary>
        ru = 0x001e,
        /// <summary>
        /// 日语
        /// </summary>
        ja = 0x0028,
        /// <summary>
        /// 韩语
        /// </summary>
        ko = 0x0032,
        /// <summary>
        /// 法语
        /// </summary>
        fr = 0x003c,
        /// <summary>
        /// 德语
        /// </summary>
        de = 0x0046,
        /// <summary>
        /// 西班牙语
        /// </summary>
        es = 0x0050,
        /// <summary>
        /// 葡萄牙语
        /// </summary>
        pt = 0x005a,
        /// <summary>
        /// 阿拉伯语
        /// </summary>
        ar = 0x0064,
        /// <summary>
        /// 意大利语
        /// </summary>
        it = 0x006e,
        /// <summary>
        /// 泰语
        /// </summary>
        th = 0x0078,
        /// <summary>
        /// 越南语
        /// </summary>
        vi = 0x0082,
        /// <summary>
        /// 老挝语
        /// </summary>
        lo = 0x008c,
        /// <summary>
        /// 芬兰语
        /// </summary>
        fi = 0x0096,
        /// <summary>
        /// 马来语
        /// </summary>
        ms = 0x00a0,
        /// <summary>
        /// 土耳其语
        /// </summary>
        tr = 0x00aa,
        /// <summary>
        /// 印尼语
        /// </summary>
        id = 0x00b4,
        /// <summary>
        /// 希伯来语
        /// </summary>
        he = 0x00be,
        /// <summary>
        /// 波兰语
        /// </summary>
        pl = 0x00c8,
        /// <summary>
        /// 荷兰语
        /// </summary>
        nl = 0x00d2,
        /// <summary>
        /// 挪威语
        /// </summary>
        no = 0x00dc,
        /// <summary>
        /// 捷克文
        /// </summary>
        cs = 0x00e6,
        /// <summary>
        /// 丹麦语
        /// </summary>
        da = 0x00f0,
        /// <summary>
        /// 保加利亚语
        /// </summary>
        bg = 0x00fa,
        /// <summary>
        /// 波斯语
        /// </summary>
        fa = 0x0104,
        /// <summary>
        /// 维吾尔语
        /// </summary>
        ug = 0x010e,
        /// <summary>
        /// 藏语
        /// </summary>
        bo = 0x0118,
        /// <summary>
        /// 蒙古语
        /// </summary>
        mn = 0x0122,
        /// <summary>
        /// 彝语
        /// </summary>
        ii = 0x012c,
        /// <summary>
        /// 缅语
        /// </summary>
        my = 0x0136,
        /// <summary>
        /// 塞尔维亚
        /// </summary>
        sr = 0x0140,
    }
}
