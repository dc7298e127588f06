/*
 * One selectable language, with its index, code, name, three image paths and selection flags.
 */
namespace Client.EntityModels.Login
{
    /// <summary>
    /// 语言旗帜
    /// </summary>
    public class FlagInfo
    {
        public int Index { get; set; }
        public string LangCode { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public string ImageUrlSmall { get; set; }
        public string ImageUrlChecked { get; set; }
        public bool IsSelected { get; set; }
        public bool IsSourceLang { get; set; }
        public bool IsTargetLang { get; set; }
    }
}
