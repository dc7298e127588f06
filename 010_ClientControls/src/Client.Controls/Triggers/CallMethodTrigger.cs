/*
 * Calls a public method of the trigger's target object by reflection when the action fires,
 * choosing it by MethodName and feeding it the bound Para value. With Para set, it looks for an
 * overload whose parameters all have Para's runtime type, passes Para as every argument, and
 * stores a non-void return value in Result. Failing that, it calls the first method of that name
 * with Para as its only argument. Without Para, the first method of that name is called with no
 * arguments.
 */
using Microsoft.Expression.Interactivity.Core;
using System.Linq;
using System.Windows;

namespace Client.Controls.Triggers
{
    public class CallMethodTrigger: CallMethodAction
    {
        public CallMethodTrigger()
        {
        }

        protected override void Invoke(object parameter)
        {
            var type = TargetObject.GetType();
            System.Reflection.MethodInfo method = null;
            if (this.Para != null)
            {
                // Matching compares full type names exactly, so a parameter of a base or interface
                // type does not match a derived Para. A parameterless overload also matches,
                // because All is true over an empty list, and it then gets an empty argument
                // array.
                method = type.GetMethods().Where(t => t.Name == this.MethodName && t.GetParameters().All(T => T.ParameterType.FullName == this.Para.GetType().FullName))?.FirstOrDefault();
                if (method != null)
                {
                    // Result is written only for methods that return a value; a void call leaves
                    // whatever Result held before.
                    if (method.ReturnType.Name != "Void")
                    {
                        this.Result = method.Invoke(this.TargetObject, method.GetParameters().Select(T => this.Para).ToArray());
                        return;
                    }

                    method.Invoke(this.TargetObject, method.GetParameters().Select(T => this.Para).ToArray());
                }
                else
                {
                    // If no method has this name, the null-conditional below skips the call and
                    // nothing happens.
                    method = type.GetMethods().Where(t => t.Name == this.MethodName)?.FirstOrDefault();
                    method?.Invoke(this.TargetObject, new[] { this.Para });
                }

            }
            else
            {
                method = type.GetMethods().Where(t => t.Name == this.MethodName)?.FirstOrDefault();
                method.Invoke(this.TargetObject, null);
            }
        }

        public static readonly DependencyProperty ParaProperty =
            DependencyProperty.Register("Para", typeof(object), typeof(CallMethodTrigger),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ParasProperty =
            DependencyProperty.Register("Paras", typeof(object[]), typeof(CallMethodTrigger),
                new PropertyMetadata(null));

        public static readonly DependencyProperty ResultProperty =
         DependencyProperty.Register("Result", typeof(object), typeof(CallMethodTrigger),
             new PropertyMetadata(null));

        public object Para
        {
            get => GetValue(ParaProperty);
            set => SetValue(ParaProperty, value);
        }

        public object[] Paras
        {
            get => (object[])GetValue(ParasProperty);
            set => SetValue(ParasProperty, value);
        }

        public object Result
        {
            get => GetValue(ResultProperty);
            set => SetValue(ResultProperty, value);
        }
    }

}
