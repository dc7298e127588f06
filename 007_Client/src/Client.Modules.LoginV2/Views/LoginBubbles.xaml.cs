/*
 * Starts this control's storyboards for the configured country region and, for South Korea, swaps
 * the visible login panel. Nothing animates until a caller invokes Init; the constructor only
 * builds the XAML and attaches an empty Loaded handler.
 */
using Client.Basic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// LoginBubbles.xaml 的交互逻辑
    /// </summary>
    public partial class LoginBubbles : UserControl
    {

        public LoginBubbles()
        {
            this.InitializeComponent();
            this.Loaded += LoginBubbles_Loaded;
        }

        private void LoginBubbles_Loaded(object sender, RoutedEventArgs e)
        {
        }
        public void Init()
        {
            // China starts four storyboards together, while every other region starts only SyteZa.
            // Each key must name a Storyboard in this control's Resources, because the as-cast
            // result is used directly.
            if (CountryBase.CountryRegion == CountryRegion.China)
            {
                (this.Resources["Wave"] as Storyboard).Begin();
                (this.Resources["OuterDots"] as Storyboard).Begin();
                (this.Resources["InnerDots"] as Storyboard).Begin();
                (this.Resources["TextDots"] as Storyboard).Begin();
            }
            else 
            {
                (this.Resources["SyteZa"] as Storyboard).Begin();
            }
        }
        private void KRLogin_Loaded(object sender, RoutedEventArgs e)
        {
            // Only South Korea changes anything here: KRLogin is shown and CNLogin collapsed.
            // Other regions leave both panels as they are.
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                this.KRLogin.Visibility = Visibility.Visible;
                CNLogin.Visibility = Visibility.Collapsed;
            }
        }
    }
}
