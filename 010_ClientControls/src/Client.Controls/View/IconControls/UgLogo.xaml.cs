/*
 * Shows a text element of the logo only when the view process is WPF and debug mode is on, and
 * hides it otherwise.
 */
using Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// UgLogo.xaml 的交互逻辑
    /// </summary>
    public partial class UgLogo
    {
        public UgLogo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Reads CacheService.Current once, when the element loads, so later changes to these
        /// settings do not change its visibility.
        /// </summary>
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement tb = sender as FrameworkElement;
            if (CacheService.Current.ViewProcess != CurrentViewProcess.Wpf)
            {
                tb.Visibility = Visibility.Collapsed;
                return;
            }
            tb.Visibility = CacheService.Current.IsDebug ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
