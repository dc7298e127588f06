/*
 * Binds a TextBlock's text to a localized string chosen by MessageTag. On attach it searches the
 * nested dictionaries of the second merged application dictionary for the first whose source
 * mentions Language.xaml. It then looks up a resource key derived from MessageTag and binds Text
 * two-way to that resource's String property.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interactivity;

namespace Client.Controls.Behaviors
{
    public class SetWindowTitleBehavior : Behavior<TextBlock>
    {
        /// <summary>
        /// MessageTag has no change callback and is read only in OnAttached, so later changes do
        /// not rebind the text.
        /// </summary>
        public static readonly DependencyProperty MessageTagProperty = DependencyProperty.Register("MessageTag", typeof(string), typeof(SetWindowTitleBehavior), new PropertyMetadata(null)
        {
        });
        protected override void OnAttached()
        {
            base.OnAttached();
            var win = Window.GetWindow(AssociatedObject);
            // A null or empty tag falls back to the StringMsg_Tip resource.
            if (string.IsNullOrEmpty(MessageTag))
            {
                AssociatedObject.SetBinding(TextBlock.TextProperty, new  Binding()
                {
                    Source = Application.Current.Resources.MergedDictionaries[1].MergedDictionaries.FirstOrDefault(T=>T.Source.OriginalString.Contains("Language.xaml"))["StringMsg_Tip"],
                    Path = new PropertyPath("String"),
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                });
                return;
            }
            var tag = "";
            // Maps short tags to resource keys, for example Settings becomes StringWindow_Settings
            // and Password becomes StringWindow_ModifyPassword; the matching is case-sensitive.
            switch(MessageTag)
            {
                case "About":
                    tag = "StringWindow_About";
                    break;
                case "Settings":
                    tag = "StringWindow_Settings";
                    break;
                case "SetLang":
                    tag = "StringWindow_SetLang";
                    break;
                case "Password":
                    tag = "StringWindow_ModifyPassword";
                    break;
                case "AddMemory":
                    tag = "StringWindow_AddMemoryLib";
                    break;
                case "FirstMemory":
                    tag = "StringWindow_FirstMemoryLib";
                    break;
                case "SelectPdf":
                    tag = "StringWindow_SelectPdf";
                    break;
                default:
                    break;
            }
            // Same dictionary search and binding shape as the fallback path, using the mapped key.
            AssociatedObject.SetBinding(TextBlock.TextProperty, new Binding()
            {
                Source = Application.Current.Resources.MergedDictionaries[1].MergedDictionaries.FirstOrDefault(T => T.Source.OriginalString.Contains("Language.xaml"))[tag],
                Path = new PropertyPath("String"),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            });
        }

        public string MessageTag
        {
            get { return (string)GetValue(MessageTagProperty); }
            set { SetValue(MessageTagProperty, value); }
        }
    }


}
