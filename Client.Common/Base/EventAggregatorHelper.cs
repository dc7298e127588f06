/*
 * Holds the single process-wide event aggregator that MessageBase publishes to and MessageReceiver
 * subscribes on.
 */
using Prism.Events;

namespace Client.Common.Base
{
    public static class EventAggregatorHelper
    {
        private static IEventAggregator _eventAggregator;

        /// <summary>
        /// 由Bootstrapper设为容器中的实例；在此之前（或无Shell时）首次使用时创建
        /// </summary>
        public static IEventAggregator EventAggregator
        {
            get => _eventAggregator ?? (_eventAggregator = new EventAggregator());
            // Replacing the instance leaves earlier subscriptions on the old aggregator, where new
            // publishes no longer reach them.
            set => _eventAggregator = value;
        }
    }
}
