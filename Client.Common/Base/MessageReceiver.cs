/*
 * Subscribes a view model to one named message and records the token on that view model so
 * UnLoadedAction can dispose of it.
 */
using Client.Common.Prism;
using Client.Common.ViewModel;
using System;

namespace Client.Common.Base
{
    /// <summary>
    /// 接收MessageBase发送的消息
    /// </summary>
    public static class MessageReceiver
    {
        /// <summary>
        /// 订阅名称为message的消息，action收到消息数据；viewModel.UnLoadedAction时取消
        /// </summary>
        public static void MessageReceive(this ViewModelBase viewModel, string message, Action<object> action)
        {
            // Passing true keeps a strong reference to the handler, so it stays subscribed until
            // the token is disposed.
            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>()
                .Subscribe(message, arg => action(arg.MessageData), true)
                .Register(ref viewModel.SubscriptionTokens);
        }
    }
}
