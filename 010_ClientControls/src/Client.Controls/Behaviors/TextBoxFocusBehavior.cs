/*
 * Gives a TextBox keyboard focus with the caret at the end of its text, both when it loads and
 * whenever the bound VisibleValue becomes Visible.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Client.Common.Base;
using Microsoft.Win32;
using Client.Common.ViewModel;

namespace Client.Controls.Behaviors
{
    public class FocusTextBoxBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            AssociatedObject.Focus();
            if (!string.IsNullOrEmpty(AssociatedObject.Text))
            {
                // Setting SelectionStart to the text length moves the caret past the last
                // character; for example, the text abc puts the caret at index 3.
                AssociatedObject.SelectionStart = AssociatedObject.Text.Length;
            }
        }
        public Visibility VisibleValue
        {
            get { return (Visibility)GetValue(VisibleValueProperty); }
            set { SetValue(VisibleValueProperty, value); }
        }
        /// <summary>
        /// The callback acts only on a change to Visible; changes to Hidden or Collapsed do
        /// nothing. Because the default is Visible, the value must change away and back before the
        /// callback fires.
        /// </summary>
        public static readonly DependencyProperty VisibleValueProperty = DependencyProperty.Register("VisibleValue", typeof(Visibility), typeof(FocusTextBoxBehavior), new PropertyMetadata(Visibility.Visible, (ss, ee) =>
        {
            if (ee.NewValue != ee.OldValue)
            {
                if (ss is FocusTextBoxBehavior fc)
                {
                    if (ee.NewValue is Visibility visible)
                    {
                        if (visible == Visibility.Visible)
                        {
                            fc.AssociatedObject.Focus();
                            fc.AssociatedObject.SelectionStart = fc.AssociatedObject.Text.Length;
                        }
                    }
                }
            }
        }));
    }
}
