/*
 * Grid-based logo whose TextBlock_Loaded handler sets the sender's visibility from CacheService
 * view process and debug state each time it loads.
 */
using Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// BoLogo.xaml 的交互逻辑
    /// </summary>
    public partial class BoLogo : Grid
    {
        public BoLogo()
        {
            InitializeComponent();
        }

        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as FrameworkElement;
            if (CacheService.Current.ViewProcess != CurrentViewProcess.Preceding)
            {
                // Hidden rather than Collapsed, so the text still takes up its space when the view
                // is not Preceding.
                textBlock.Visibility = Visibility.Hidden;
                return;
            }
            // Preceding view: shown in debug mode, collapsed otherwise.
            textBlock.Visibility = CacheService.Current.IsDebug ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
