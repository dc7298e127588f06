// Stand-in for the Blend SDK's CallMethodAction and MouseDragElementBehavior (Microsoft.Expression.Interactions, not served here).
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Microsoft.Expression.Interactivity.Core
{
    /// <summary>Calls the public void method MethodName on TargetObject (or the associated object): with (sender, event args) when such an overload fits, else without arguments.</summary>
    public class CallMethodAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty TargetObjectProperty =
            DependencyProperty.Register("TargetObject", typeof(object), typeof(CallMethodAction), new PropertyMetadata(null));

        public static readonly DependencyProperty MethodNameProperty =
            DependencyProperty.Register("MethodName", typeof(string), typeof(CallMethodAction), new PropertyMetadata(null));

        public object TargetObject
        {
            get => GetValue(TargetObjectProperty);
            set => SetValue(TargetObjectProperty, value);
        }

        public string MethodName
        {
            get => (string)GetValue(MethodNameProperty);
            set => SetValue(MethodNameProperty, value);
        }

        protected override void Invoke(object parameter)
        {
            var target = TargetObject ?? AssociatedObject;
            if (target == null) return;
            var methods = target.GetType().GetMethods().Where(m => m.Name == MethodName && m.ReturnType == typeof(void)).ToList();
            var withArgs = methods.FirstOrDefault(m => m.GetParameters().Length == 2 && m.GetParameters()[1].ParameterType.IsInstanceOfType(parameter));
            if (withArgs != null)
            {
                withArgs.Invoke(target, new[] { AssociatedObject, parameter });
            }
            else
            {
                // When no method fits, nothing runs here; Blend's CallMethodAction throws instead,
                // reporting that no method with a matching signature was found.
                methods.FirstOrDefault(m => m.GetParameters().Length == 0)?.Invoke(target, null);
            }
        }
    }
}

namespace Microsoft.Expression.Interactivity.Layout
{
    /// <summary>
    /// Lets the mouse drag the associated element (by a translation added to its RenderTransform).
    /// X and Y are the element's position relative to the root of its visual tree; setting them moves it there.
    /// </summary>
    public class MouseDragElementBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty XProperty = DependencyProperty.Register("X", typeof(double), typeof(MouseDragElementBehavior),
            new PropertyMetadata(double.NaN, (d, e) => ((MouseDragElementBehavior)d).MoveTo()));

        public static readonly DependencyProperty YProperty = DependencyProperty.Register("Y", typeof(double), typeof(MouseDragElementBehavior),
            new PropertyMetadata(double.NaN, (d, e) => ((MouseDragElementBehavior)d).MoveTo()));

        private bool settingPosition;
        private Point grabPoint;

        public event MouseEventHandler DragBegun;
        public event MouseEventHandler Dragging;
        public event MouseEventHandler DragFinished;

        public double X
        {
            get => (double)GetValue(XProperty);
            set => SetValue(XProperty, value);
        }

        public double Y
        {
            get => (double)GetValue(YProperty);
            set => SetValue(YProperty, value);
        }

        private UIElement Root
        {
            get
            {
                DependencyObject element = AssociatedObject;
                for (var parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
                {
                    element = parent;
                }
                return element as UIElement;
            }
        }

        private UIElement Parent => VisualTreeHelper.GetParent(AssociatedObject) as UIElement;

        protected override void OnAttached()
        {
            AssociatedObject.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown), false);
        }

        protected override void OnDetaching()
        {
            AssociatedObject.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown));
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            grabPoint = e.GetPosition(AssociatedObject);
            AssociatedObject.CaptureMouse();
            AssociatedObject.MouseMove += OnMouseMove;
            AssociatedObject.LostMouseCapture += OnLostMouseCapture;
            AssociatedObject.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), false);
            DragBegun?.Invoke(this, e);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The element follows the pointer with no limit. Blend's behavior can keep it inside
            // its parent through ConstrainToParentBounds, and this stub has no such setting.
            var moved = e.GetPosition(AssociatedObject) - grabPoint;
            Translate(AsVector(AssociatedObject.TransformToVisual(Root), moved));
            Dragging?.Invoke(this, e);
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            AssociatedObject.ReleaseMouseCapture();
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            AssociatedObject.MouseMove -= OnMouseMove;
            AssociatedObject.LostMouseCapture -= OnLostMouseCapture;
            AssociatedObject.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp));
            DragFinished?.Invoke(this, e);
        }

        /// <summary>Moves the element so that its top-left corner is at (X, Y) of the root.</summary>
        private void MoveTo()
        {
            if (settingPosition || AssociatedObject == null || Parent == null) return;
            var position = AssociatedObject.TransformToVisual(Root).Transform(new Point());
            Translate(new Vector(double.IsNaN(X) ? 0 : X - position.X, double.IsNaN(Y) ? 0 : Y - position.Y));
        }

        /// <summary>Moves the element by a vector given in root coordinates, then reports its new position in X and Y.</summary>
        private void Translate(Vector byInRoot)
        {
            var root = Root;
            var by = AsVector(root.TransformToVisual(Parent), byInRoot);
            var translate = TranslateTransformOf(AssociatedObject);
            translate.X += by.X;
            translate.Y += by.Y;
            var position = AssociatedObject.TransformToVisual(root).Transform(new Point());
            settingPosition = true;
            X = position.X;
            Y = position.Y;
            settingPosition = false;
        }

        private static Vector AsVector(GeneralTransform transform, Vector vector)
        {
            return transform.Transform(new Point(vector.X, vector.Y)) - transform.Transform(new Point());
        }

        /// <summary>The element's own translation: its RenderTransform, or the last child of its TransformGroup, added when missing.</summary>
        private static TranslateTransform TranslateTransformOf(UIElement element)
        {
            var current = element.RenderTransform;
            if (current == Transform.Identity) current = null;
            else if (current.IsFrozen) element.RenderTransform = current = current.Clone();
            if (current is TranslateTransform translate) return translate;
            var group = current as TransformGroup;
            if (group == null)
            {
                group = new TransformGroup();
                if (current != null) group.Children.Add(current);
                element.RenderTransform = group;
            }
            if (group.Children.LastOrDefault() is TranslateTransform last) return last;
            var added = new TranslateTransform();
            group.Children.Add(added);
            return added;
        }
    }
}
