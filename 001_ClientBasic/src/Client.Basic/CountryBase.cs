namespace Client.Basic
{
    /// <summary>
    /// Both settings are process-wide statics. Until they are set, they hold the first enum
    /// members, China and TELBEZO.
    /// </summary>
    public class CountryBase
    {
        /// <summary>
        /// 当前应用程序的区域设置
        /// </summary>
        public static CountryRegion CountryRegion { get; set; }

        public static IconType IconType { get; set; }
    }

    /// <summary>
    /// 区域设置
    /// </summary>
    public enum CountryRegion
    {
        /// <summary>
        /// 中国大陆地区
        /// </summary>
        China,
        /// <summary>
        /// 韩国
        /// </summary>
        SouthKorea,
        /// <summary>
        /// 美国
        /// </summary>
        English
    };

    /// <summary>
    /// ICON设置
    /// </summary>
    public enum IconType
    {
        /// <summary>
        /// CTC的Icon
        /// </summary>
        TELBEZO,
        /// <summary>
        /// 自定义的Icon，设定该项之后，取ProductInfo下的ClientId值作为Icon名字
        /// </summary>
        Custom,
        /// <summary>
        /// 白色火焰背景的Icon（回到登录界面时）
        /// </summary>
        WhiteFireBackGround
    }

}
