using Client.Common.ViewModel;
using System;

namespace Client.Common.Base
{
    /// <summary>
    /// RaiseViewBase发送的打开窗口消息的数据：窗口标题、参数，窗口关闭后的回调
    /// </summary>
    public class RaiseViewInfo
    {
        public string Title { get; set; }

        public object Para { get; set; }

        public Action<ICallBackNotification> Action { get; set; }
    }
}
