using System.Windows;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// 不显示的元素，经绑定带出一个默认文本（DefaultText）
    /// </summary>
    public class BindingElement : FrameworkElement
    {
        /// <summary>
        /// Never rendered; it only carries a string for bindings. The default is null.
        /// </summary>
        public static readonly DependencyProperty DefaultTextProperty =
            DependencyProperty.Register("DefaultText", typeof(string), typeof(BindingElement), new PropertyMetadata(null));

        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }
    }
}
