/*
 * Code-behind for a view that only initializes its XAML components; its frame Loaded handler does
 * nothing.
 */
using System.Windows;
using System.Windows.Controls;


namespace Client.Modules.Components.Views
{
    /// <summary>
    /// TELBEZO666Web.xaml 的交互逻辑
    /// </summary>
    public partial class TELBEZO666Web : UserControl
    {

        public TELBEZO666Web()
        {
            InitializeComponent();
            
        }

        private void frame_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
