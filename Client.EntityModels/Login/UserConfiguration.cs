/*
 * Locally saved per-user settings covering login, UI language and appearance, the language pair,
 * the domain and the translation display options.
 */
using Client.EntityModels.Enums;
using System.Collections.Generic;

namespace Client.EntityModels.Login
{
    /// <summary>
    /// 用户配置（本地保存）
    /// </summary>
    public class UserConfiguration
    {
        public string UserName { get; set; }
        public string DesPassword { get; set; }
        public bool IsRemenbered { get; set; }
        /// <summary>
        /// 最近一次登录的用户
        /// </summary>
        public bool RecentLogin { get; set; }
        /// <summary>
        /// A new instance starts at "zh-CN", and a deserializer that finds no UILang leaves that
        /// value in place.
        /// </summary>
        public string UILang { get; set; } = "zh-CN";
        public bool EnableTransImage { get; set; }
        public double ImageOpacity { get; set; }
        public string BigImagePath { get; set; }
        public string ThemeName { get; set; }
        /// <summary>
        /// Themes, Colors and Flags have no initializer, so they stay null until assigned.
        /// </summary>
        public List<string> Themes { get; set; }
        public string ColorName { get; set; }
        /// <summary>
        /// 主题名 -> 颜色名
        /// </summary>
        public Dictionary<string, List<string>> Colors { get; set; }
        public List<string> Flags { get; set; }
        public string SoureLangCode { get; set; }
        public string TargetLangCode { get; set; }
        public string DomainType { get; set; }
        public string MemoryDomainTypeID { get; set; }
        public string TranslateFilePath { get; set; }
        /// <summary>
        /// The enum properties default to their 0 members: SpeedAni, CENTER and Off.
        /// </summary>
        public EffectType EffectType { get; set; }
        public LocationEnum StartLocation { get; set; }
        public DoubleLangEnum DoubleLang { get; set; }
        /// <summary>
        /// 额外值（Json：Version、ShowAdorner、TranslateMode）
        /// </summary>
        public string ExtendInfo { get; set; }
    }
}
