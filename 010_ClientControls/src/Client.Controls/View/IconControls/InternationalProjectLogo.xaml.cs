/*
 * Code-behind for a Grid-based logo that loads its XAML. When a TextBlock inside it loads, that
 * element is shown only if the cached view process is DownLoad and the debug flag is set.
 */
using Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// InternationalProjectLogo.xaml 的交互逻辑
    /// </summary>
    public partial class InternationalProjectLogo : Grid
    {
        public InternationalProjectLogo()
        {
            InitializeComponent();
        }
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement FE = sender as FrameworkElement;
            // Outside the DownLoad process the element stays collapsed, even in debug mode.
            if (CacheService.Current.ViewProcess !=  CurrentViewProcess.DownLoad)
            {
                FE.Visibility = Visibility.Collapsed;
            }
            else
            {
                FE.Visibility = (CacheService.Current.IsDebug) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
