/*
 * Marker interface and simple class for notifications that carry only a title and content.
 */
using Prism.Interactivity.InteractionRequest;

namespace Client.Common.ViewModel
{
    /// <summary>
    /// 确认框通知
    /// </summary>
    public interface IMessageNotification : INotification
    {
    }

    public class MessageNotification : IMessageNotification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }
}
