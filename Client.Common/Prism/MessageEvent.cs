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
        /// 只订阅名称为messageName的消息，在发布线程上执行
        /// </summary>
        public SubscriptionToken Subscribe(string messageName, Action<MessageEventArg> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, arg => arg.MessageName == messageName);
        }
    }
}
