/*
 * Registers an integer attached property, LineCount, that defaults to 0 and has plain get and set
 * accessors with no change callback.
 */
using System.Windows;

namespace Client.Controls.Attched
{
    public class LineCountAttched : DependencyObject
    {
        public static readonly DependencyProperty LineCountProperty =
           DependencyProperty.RegisterAttached("LineCount", typeof(int), typeof(LineCountAttched), new PropertyMetadata(0));

        public static int GetLineCount(DependencyObject obj)
        {
            return (int)obj.GetValue(LineCountProperty);
        }
        public static void SetLineCount(DependencyObject obj, int value)
        {
            obj.SetValue(LineCountProperty, value);
        }
    }
}
