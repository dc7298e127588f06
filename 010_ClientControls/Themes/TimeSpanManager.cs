/*
 * Keeps a static pointer to the latest instance built and stores no IsZero of its own, so every
 * instance reads and writes CacheService.Current.IsZero.
 */
using Client.Service.StaticService;

namespace Client.Controls.Themes
{
    /// <summary>
    /// 动画时间：Unit中是各个KeyTime；IsZero时动画不耗时。
    /// 资源中（GenericV2.xaml，键"TimeSpanManager"）每创建一个实例，TimeManger即指向它
    /// </summary>
    public class TimeSpanManager
    {
        public TimeSpanManager()
        {
            TimeManger = this;
        }

        /// <summary>
        /// The initializer builds one instance, so TimeManger is never null; each later
        /// construction replaces it.
        /// </summary>
        public static TimeSpanManager TimeManger { get; private set; } = new TimeSpanManager();

        public KeyTimeUnit Unit { get; set; } = new KeyTimeUnit();

        /// <summary>
        /// 与CacheService.Current.IsZero是同一个值
        /// </summary>
        public bool IsZero
        {
            get { return CacheService.Current.IsZero; }
            set { CacheService.Current.IsZero = value; }
        }
    }
}
