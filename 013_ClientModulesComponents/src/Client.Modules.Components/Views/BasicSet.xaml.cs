/*
 * Code-behind for a settings view. Its two radio-button load handlers read the cached
 * special-language settings. When that mode is on and a language code is set, the first button is
 * hidden and the second is shown but disabled. When that mode is off, both buttons keep the state
 * set in XAML.
 */
using Client.Service.StaticService;
using StaticService = Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// Interaction logic for BasicSet.xaml
    /// </summary>
    public partial class BasicSet : UserControl
    {
        public BasicSet()
        {
            InitializeComponent();
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Both conditions must hold: the special-language flag must be on and the language code
        /// must be non-empty.
        /// </summary>
        private void RadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton RRR)
            {
                if (StaticService.CacheService.Current.IsSepicalLang)
                {
                    if (!string.IsNullOrEmpty(StaticService.CacheService.Current.SepicalLang))
                    {
                        RRR.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Forces the button to be visible even if XAML hid it, while locking it against user
        /// changes.
        /// </summary>
        private void RadioButton_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (sender is RadioButton RRR)
            {
                if (StaticService.CacheService.Current.IsSepicalLang)
                {
                    if (!string.IsNullOrEmpty(StaticService.CacheService.Current.SepicalLang))
                    {
                        RRR.Visibility = Visibility.Visible;
                        RRR.IsEnabled = false;
                    }
                }
            }
        }
    }
}
