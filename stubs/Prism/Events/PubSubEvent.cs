// Stand-in for Prism's event aggregator (Prism 6 is not served here): publish/subscribe by event type.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

        // The thread that made the aggregator (the UI thread, in the shell) and its context, as Prism captures it.
        private readonly SynchronizationContext syncContext = SynchronizationContext.Current;
        private readonly Thread syncThread = Thread.CurrentThread;

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var e))
                {
                    events[typeof(TEventType)] = e = new TEventType();
                    if (e is EventBase eventBase)
                    {
                        eventBase.SynchronizationContext = syncContext;
                        eventBase.SynchronizationThread = syncThread;
                    }
                }
                return (TEventType)e;
            }
        }
    }

    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    /// <summary>Disposing the token ends its subscription.</summary>
    public class SubscriptionToken : IDisposable
    {
        private Action<SubscriptionToken> unsubscribeAction;

        public SubscriptionToken(Action<SubscriptionToken> unsubscribeAction)
        {
            this.unsubscribeAction = unsubscribeAction;
        }

        public void Dispose()
        {
            unsubscribeAction?.Invoke(this);
            unsubscribeAction = null;
        }
    }

    public abstract class EventBase
    {
        /// <summary>The context UIThread subscribers are run on: that of the thread that made the aggregator.</summary>
        public SynchronizationContext SynchronizationContext { get; set; }

        internal Thread SynchronizationThread { get; set; }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
        }

        /// <summary>
        /// Unless keepSubscriberReferenceAlive, the action and filter are held weakly: the subscription ends when their target is collected.
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption = ThreadOption.PublisherThread,
            bool keepSubscriberReferenceAlive = false, Predicate<TPayload> filter = null)
        {
            var subscription = new Subscription
            {
                Action = new DelegateReference(action, keepSubscriberReferenceAlive),
                Filter = filter == null ? null : new DelegateReference(filter, keepSubscriberReferenceAlive),
                ThreadOption = threadOption,
                Token = new SubscriptionToken(Unsubscribe)
            };
            lock (subscriptions)
            {
                subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        /// <summary>Runs every live subscriber (latest first, as Prism does) and drops those whose target was collected.</summary>
        public virtual void Publish(TPayload payload)
        {
            var executions = new List<Action<TPayload>>();
            lock (subscriptions)
            {
                for (var i = subscriptions.Count - 1; i >= 0; i--)
                {
                    var run = subscriptions[i].GetExecution(this);
                    if (run == null) subscriptions.RemoveAt(i);
                    else executions.Add(run);
                }
            }
            executions.ForEach(run => run(payload));
        }

        private class Subscription
        {
            public DelegateReference Action;
            public DelegateReference Filter;
            public ThreadOption ThreadOption;
            public SubscriptionToken Token;

            /// <summary>
            /// What publishing runs for this subscriber, or null once its action or filter has been collected.
            /// A UIThread subscriber published to from another thread is posted to the owner's context, without waiting;
            /// on the owner's own thread, or with no context, it runs at once.
            /// </summary>
            public Action<TPayload> GetExecution(EventBase owner)
            {
                var action = (Action<TPayload>)Action.Target;
                var filter = (Predicate<TPayload>)Filter?.Target;
                if (action == null || (Filter != null && filter == null)) return null;
                return payload =>
                {
                    if (filter != null && !filter(payload)) return;
                    switch (ThreadOption)
                    {
                        case ThreadOption.UIThread when owner.SynchronizationContext != null && Thread.CurrentThread != owner.SynchronizationThread:
                            owner.SynchronizationContext.Post(_ => action(payload), null);
                            break;
                        case ThreadOption.BackgroundThread:
                            Task.Run(() => action(payload));
                            break;
                        default:
                            action(payload);
                            break;
                    }
                };
            }
        }

        private class DelegateReference
        {
            private readonly Delegate strong;
            private readonly WeakReference weakTarget;
            private readonly MethodInfo method;
            private readonly Type delegateType;

            public DelegateReference(Delegate target, bool keepReferenceAlive)
            {
                if (keepReferenceAlive || target.Target == null)
                {
                    strong = target;
                }
                else
                {
                    weakTarget = new WeakReference(target.Target);
                    method = target.Method;
                    delegateType = target.GetType();
                }
            }

            public Delegate Target
            {
                get
                {
                    if (strong != null) return strong;
                    var target = weakTarget.Target;
                    return target == null ? null : Delegate.CreateDelegate(delegateType, target, method);
                }
            }
        }
    }
}
