/*
 * Requests a window by publishing a named message whose data is a RaiseViewInfo carrying the
 * title, an optional parameter and the result callback.
 */
using Client.Common.ViewModel;
using System;

namespace Client.Common.Base
{
    /// <summary>
    /// 通过消息请求打开窗口，接收方弹出窗口并在关闭后回调
    /// </summary>
    public static class RaiseViewBase
    {
        public static void Show(string message, string title, Action<ICallBackNotification> callBack)
        {
            // Same as ShowWithPara with a null parameter.
            ShowWithPara(message, title, null, callBack);
        }

        public static void ShowWithPara(string message, string title, object para, Action<ICallBackNotification> callBack)
        {
            MessageBase.NotifyObject(message, new RaiseViewInfo { Title = title, Para = para, Action = callBack });
        }
    }
}
