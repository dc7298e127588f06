/*
 * Being a DependencyObject with a registered String property lets a resource instance be a binding
 * target, so its text follows whatever it is bound to; the default is null.
 */
using System.Windows;

namespace Client.Controls.Themes
{
    /// <summary>
    /// Language.xaml中的一条界面文字（绑定到LanguageManager的某个String*），SetWindowTitleBehavior按Path "String"绑定它
    /// </summary>
    public class LanguageString : DependencyObject
    {
        public static readonly DependencyProperty StringProperty =
            DependencyProperty.Register("String", typeof(string), typeof(LanguageString), new PropertyMetadata(null));

        public string String
        {
            get { return (string)GetValue(StringProperty); }
            set { SetValue(StringProperty, value); }
        }
    }
}
