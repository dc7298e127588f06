using Prism.Interactivity.InteractionRequest;

namespace Client.Common.ViewModel
{
    /// <summary>
    /// 提示框通知
    /// </summary>
    public class EnsureNotification : INotification
    {
        public string Title { get; set; }

        public object Content { get; set; }
    }
}
