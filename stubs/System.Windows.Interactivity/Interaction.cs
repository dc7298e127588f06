// Stand-in for System.Windows.Interactivity's Interaction and its attached collections (Blend SDK, not served here).
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    /// <summary>Attaches its items to the object the collection is attached to, also when items come or go later.</summary>
    public abstract class AttachableCollection<T> : FreezableCollection<T> where T : DependencyObject, IAttachedObject
    {
        private DependencyObject associatedObject;

        internal AttachableCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// Added items are attached with no duplicate check, while Blend's AttachableCollection
        /// throws when the same item is added twice.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (associatedObject == null) return;
            if (e.OldItems != null) foreach (T item in e.OldItems) item.Detach();
            if (e.NewItems != null) foreach (T item in e.NewItems) item.Attach(associatedObject);
        }

        /// <summary>
        /// A second Attach to another object silently rebinds this stub's collection, while Blend's
        /// AttachableCollection throws InvalidOperationException there.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            associatedObject = dependencyObject;
            foreach (T item in this) item.Attach(dependencyObject);
        }

        public void Detach()
        {
            foreach (T item in this) item.Detach();
            associatedObject = null;
        }
    }

    public sealed class BehaviorCollection : AttachableCollection<Behavior>
    {
        protected override Freezable CreateInstanceCore() => new BehaviorCollection();
    }

    public sealed class TriggerCollection : AttachableCollection<TriggerBase>
    {
        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    public sealed class TriggerActionCollection : AttachableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore() => new TriggerActionCollection();
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty =
            DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction),
                new PropertyMetadata(null, (d, e) =>
                {
                    (e.OldValue as BehaviorCollection)?.Detach();
                    (e.NewValue as BehaviorCollection)?.Attach(d);
                }));

        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction),
                new PropertyMetadata(null, (d, e) =>
                {
                    (e.OldValue as TriggerCollection)?.Detach();
                    (e.NewValue as TriggerCollection)?.Attach(d);
                }));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection();
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }
}
