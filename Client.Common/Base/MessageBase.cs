/*
 * Publishes named messages on the shared MessageEvent. Every helper funnels into NotifyObject,
 * which wraps the name and data in a MessageEventArg. Receivers match on the exact name string, so
 * ShowMessageInfo, ShowEnsureMessageInfo and ConfirmMessageInfo must match what subscribers
 * registered. This class only publishes and displays nothing itself.
 */
using Client.Common.Prism;
using System;

namespace Client.Common.Base
{
    /// <summary>
    /// 发送消息：经EventAggregator的MessageEvent按名称发布，由MessageReceiver订阅接收
    /// </summary>
    public static class MessageBase
    {
        public static void Notify(string message, string arg = null)
        {
            // The string overload only narrows the argument type; a null arg is published as null
            // data.
            NotifyObject(message, arg);
        }

        public static void NotifyObject(string message, object arg = null)
        {
            // Each call resolves the aggregator anew, so a replacement set in
            // EventAggregatorHelper applies to later calls.
            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Publish(new MessageEventArg(message, arg));
        }

        /// <summary>
        /// 接收方处理完消息后执行callBack
        /// </summary>
        public static void NotifyCallBack(string message, Action callBack, object arg)
        {
            NotifyObject(message, arg);
            // callBack is invoked on the calling thread right after Publish returns, and it must
            // not be null.
            callBack();
        }

        public static void Info(string message)
        {
            // The plain text itself is the message data here, not a wrapper object.
            NotifyObject("ShowMessageInfo", message);
        }

        public static void Info(string message, Action action, MessageType messageType = MessageType.Info)
        {
            NotifyObject("ShowEnsureMessageInfo", new EnsureMessageInfo { Message = message, Action = action, MessageType = messageType });
        }

        public static void Confirm(string message, Action action, Action falseAction = null, bool falseActionWhenClose = false)
        {
            // IsSepical and IsCustom stay false on this path.
            NotifyObject("ConfirmMessageInfo", new ConfirmMessageInfo { Message = message, Action = action, FalseAction = falseAction, FalseActionWhenClose = falseActionWhenClose });
        }

        /// <summary>
        /// 尺寸随内容调整的确认框
        /// </summary>
        public static void ConfirmSepical(string message, Action action)
        {
            NotifyObject("ConfirmMessageInfo", new ConfirmMessageInfo { Message = message, Action = action, IsSepical = true });
        }

        /// <summary>
        /// 自定义按钮文字的确认框
        /// </summary>
        public static void ConfirmCustom(string message, Action action, (bool IsCustom, Action FalseAction, string OkContent, string CancelContent) custom, bool falseActionWhenClose, Action closeAction)
        {
            // The tuple's fields are copied one by one; IsSepical stays false here.
            NotifyObject("ConfirmMessageInfo", new ConfirmMessageInfo
            {
                Message = message,
                Action = action,
                IsCustom = custom.IsCustom,
                FalseAction = custom.FalseAction,
                OkContent = custom.OkContent,
                CancelContent = custom.CancelContent,
                FalseActionWhenClose = falseActionWhenClose,
                CloseAction = closeAction
            });
        }
    }
}
