/*
 * Combo box listing every public static Colors property, each shown as a swatch and its name.
 * SelectedColor stays in step with the selected item in both directions: OnSelectionChanged pushes
 * the item's color out, and the property callback selects a matching item.
 */
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Client.Controls.ColorPicker
{
    /// <summary>
    /// 颜色下拉框：列出系统命名颜色（色块和名称），SelectedColor与选中项同步
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        /// <summary>
        /// Binds two-way by default. The Transparent default does not fire the callback, so nothing
        /// is selected until a value is set or chosen.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorComboBox),
            new FrameworkPropertyMetadata(Colors.Transparent, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public ColorComboBox()
        {
            foreach (var property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                var color = (Color)property.GetValue(null);
                var panel = new StackPanel { Orientation = Orientation.Horizontal };
                panel.Children.Add(new Rectangle { Width = 16, Height = 16, Margin = new Thickness(0, 0, 4, 0), Fill = new SolidColorBrush(color), Stroke = Brushes.Gray });
                panel.Children.Add(new TextBlock { Text = property.Name });
                // Tag holds the Color that both sync paths compare against.
                Items.Add(new ComboBoxItem { Tag = color, Content = panel });
            }
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem is ComboBoxItem item)
            {
                SelectedColor = (Color)item.Tag;
            }
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (ColorComboBox)d;
            var color = (Color)e.NewValue;
            // Skips the search when the selected item already holds the color. This keeps the
            // user's pick when another name shares its value, such as Aqua for Cyan, instead of
            // jumping to the first match.
            if (!(box.SelectedItem is ComboBoxItem selected && (Color)selected.Tag == color))
            {
                // With no matching named color, FirstOrDefault yields null and clears the
                // selection. SelectedColor keeps the unnamed value, because OnSelectionChanged
                // ignores a null item.
                box.SelectedItem = box.Items.Cast<ComboBoxItem>().FirstOrDefault(item => (Color)item.Tag == color);
            }
        }
    }
}
