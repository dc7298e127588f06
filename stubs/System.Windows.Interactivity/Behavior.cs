// Stand-in for System.Windows.Interactivity's Behavior and Behavior<T> (Blend SDK, not served here).
namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }

    public abstract class Behavior : System.Windows.Media.Animation.Animatable, IAttachedObject
    {
        protected DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Unlike Blend's Behavior, this throws neither for an object that is not a T nor on
        /// reattach.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }
}
