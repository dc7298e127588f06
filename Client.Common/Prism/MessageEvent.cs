/*
 * Adds a name-filtered Subscribe overload to the PubSubEvent that carries every message.
 */
using Prism.Events;
using System;

namespace Client.Common.Prism
{
    /// <summary>
    /// 全部消息共用的事件，按消息名称分发
    /// </summary>
    public class MessageEvent : PubSubEvent<MessageEventArg>
    {
        /// <summary>
        /// 只订阅名称为messageName的消息，在UI线程上执行（UI线程上发布时立即执行，其他线程发布时转交UI线程）
        /// </summary>
        public SubscriptionToken Subscribe(string messageName, Action<MessageEventArg> action, bool keepSubscriberReferenceAlive)
        {
            // The filter compares names with ==, so matching is exact and case-sensitive.
            return Subscribe(action, ThreadOption.UIThread, keepSubscriberReferenceAlive, arg => arg.MessageName == messageName);
        }
    }
}
