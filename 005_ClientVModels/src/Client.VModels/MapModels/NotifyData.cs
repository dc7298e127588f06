/*
 * Plain show flag and payload with no change notification; Info accepts any object.
 */
namespace Client.MapModels
{
    /// <summary>
    /// 小通知的显示/隐藏及其内容
    /// </summary>
    public class NotifyData
    {
        public bool IsShow { get; set; }
        public object Info { get; set; }
    }
}
