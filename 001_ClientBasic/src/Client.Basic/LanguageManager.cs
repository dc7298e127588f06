/*
 * Holds one static language resource pointing at the zh-CN XAML dictionary in Client.Controls. It
 * is built once in the static constructor and exposed through an instance property.
 */
using System;
using System.Windows;

namespace Client.Basic
{
    public class LanguageManager : DependencyObject
    {
        private static string countryRegion = "zh-CN";

        static LanguageManager()
        {
            Lang = new LangUnit
            {
                Source = new Uri($"/Client.Controls;component/Language/{countryRegion}.xaml",
                    UriKind.RelativeOrAbsolute)
            };
        }

        public LangUnit Language
        {
            get { return Lang; }
            // Assignments are discarded; the getter returns the shared static Lang.
            set { }
        }

        public static LangUnit Lang;
    }
}

namespace Client.Basic.Basic
{
    public class IgnoreAttribute : Attribute
    {
    }

    public class LanguageException : Exception
    {
        public LanguageException(string msg) : base(msg)
        {
        }
    }
}
