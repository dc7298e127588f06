// Stand-in for System.Windows.Interactivity's triggers and trigger actions (Blend SDK, not served here).
using System.Reflection;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class TriggerAction : Animatable, IAttachedObject
    {
        protected DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Unlike Blend's TriggerAction, this Attach checks neither the object's type against T nor
        /// an earlier attach to another object.
        /// </summary>
        public void Attach(DependencyObject dependencyObject) => AssociatedObject = dependencyObject;

        public void Detach() => AssociatedObject = null;

        /// <summary>
        /// CallInvoke always runs Invoke here, while Blend's TriggerAction has an IsEnabled
        /// property and skips the call when it is false.
        /// </summary>
        internal void CallInvoke(object parameter) => Invoke(parameter);

        protected abstract void Invoke(object parameter);

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
        protected new T AssociatedObject => (T)base.AssociatedObject;
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : Animatable, IAttachedObject
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey =
            DependencyProperty.RegisterReadOnly("Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new PropertyMetadata(null));

        public static readonly DependencyProperty ActionsProperty = ActionsPropertyKey.DependencyProperty;

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsProperty);

        protected DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = dependencyObject;
            Actions.Attach(dependencyObject);
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            Actions.Detach();
            AssociatedObject = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }

        protected void InvokeActions(object parameter)
        {
            foreach (TriggerAction action in Actions)
            {
                action.CallInvoke(parameter);
            }
        }

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    /// <summary>
    /// Invokes its actions when the event named by GetEventName is raised on the source:
    /// SourceObject when it is set (or bound), else the associated object.
    /// </summary>
    public class EventTrigger : TriggerBase
    {
        public static readonly DependencyProperty SourceObjectProperty =
            DependencyProperty.Register("SourceObject", typeof(object), typeof(EventTrigger),
                new PropertyMetadata(null, (d, e) => ((EventTrigger)d).OnSourceChanged()));

        public static readonly DependencyProperty EventNameProperty =
            DependencyProperty.Register("EventName", typeof(string), typeof(EventTrigger),
                new PropertyMetadata("Loaded", (d, e) => ((EventTrigger)d).OnSourceChanged()));

        private static readonly MethodInfo OnEventMethod =
            typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);

        private object source;
        private EventInfo eventInfo;
        private Delegate handler;

        public object SourceObject
        {
            get => GetValue(SourceObjectProperty);
            set => SetValue(SourceObjectProperty, value);
        }

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        protected virtual string GetEventName() => EventName;

        protected override void OnAttached() => Hook();

        protected override void OnDetaching() => Unhook();

        private void OnSourceChanged()
        {
            if (AssociatedObject == null) return;
            Unhook();
            Hook();
        }

        private void Hook()
        {
            source = ReadLocalValue(SourceObjectProperty) != DependencyProperty.UnsetValue ? SourceObject : AssociatedObject;
            if (source == null) return;
            // If the source has no event by that name, GetEvent returns null and the next line
            // throws NullReferenceException, while Blend's EventTrigger throws ArgumentException.
            eventInfo = source.GetType().GetEvent(GetEventName());
            handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, OnEventMethod);
            eventInfo.AddEventHandler(source, handler);
        }

        private void Unhook()
        {
            eventInfo?.RemoveEventHandler(source, handler);
            eventInfo = null;
        }

        private void OnEvent(object sender, EventArgs e) => InvokeActions(e);
    }

    /// <summary>Executes Command with CommandParameter when its trigger fires.</summary>
    public sealed class InvokeCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// This stub uses only Command. It has no CommandName lookup and no check that an object is
        /// attached, while Blend's InvokeCommandAction has both.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }
    }
}
