/*
 * Provides a Grid-based colour selector whose SelectedColor is a dependency property. Every
 * effective change of SelectedColor raises the bubbling ColorChanged routed event from the
 * selector itself. When the inner ColorComboBox loads, it is stored in ColorPicker so callers can
 * reach it.
 */
using Client.Common.Base;
using Client.Controls.ColorPicker;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Client.Controls.Controls
{
    /// <summary>
    /// ColorSelector.xaml 的交互逻辑
    /// </summary>
    public partial class ColorSelector : Grid
    {
        public static readonly DependencyProperty ColorChangedCommandProperty = DependencyProperty.Register(
        "ColorChangedCommand", typeof(ICommand), typeof(ColorSelector), new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// Defaults to Colors.Transparent. WPF calls the change callback only when the effective
        /// value changes, so setting the same colour again raises no ColorChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
      "SelectedColor", typeof(Color), typeof(ColorSelector), new UIPropertyMetadata(Colors.Transparent, new PropertyChangedCallback(OnSelectedColorPropertyChanged)));
        /// <summary>
        /// Bubble routing lets handlers on any ancestor element receive ColorChanged, not only
        /// handlers attached to the selector.
        /// </summary>
        public static readonly RoutedEvent ColorChangedEvent =
   EventManager.RegisterRoutedEvent("ColorChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ColorSelector));


        public ColorSelector()
        {
            this.InitializeComponent();
            this.Loaded += ColorSelector_Loaded;
        }

        private void ColorSelector_Loaded(object sender, RoutedEventArgs e)
        {
        }
         

        public ColorComboBox ColorPicker { get; set; }
        /// <summary>
        /// ColorPicker stays null until the ColorComboBox raises Loaded and this handler stores the
        /// sender.
        /// </summary>
        private void ColorPicker_Loaded(object sender, RoutedEventArgs e)
        {
            ColorPicker = sender as ColorComboBox;
        }

        public ICommand ColorChangedCommand
        {
            get => (ICommand)GetValue(ColorChangedCommandProperty);
            set => SetValue(ColorChangedCommandProperty, value);
        }
        public Color SelectedColor
        {
            get => (Color)GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        /// <summary>
        /// Runs as a static callback, so it casts d back to the selector and raises the event with
        /// that instance as the source.
        /// </summary>
        private static void OnSelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var Obj = d as ColorSelector;
            RoutedEventArgs args = new RoutedEventArgs(ColorChangedEvent, Obj);
            Obj.RaiseEvent(args);
        }
        /// <summary>
        /// Exposes the routed event as a CLR event, so handlers added here go through AddHandler
        /// and RemoveHandler on this element.
        /// </summary>
        public event RoutedEventHandler ColorChanged
        {
            add { AddHandler(ColorChangedEvent, value); }
            remove { RemoveHandler(ColorChangedEvent, value); }
        }
    }
}
