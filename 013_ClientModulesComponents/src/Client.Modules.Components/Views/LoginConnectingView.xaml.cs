/*
 * Code-behind for a Grid-based connecting view that does nothing beyond loading its XAML markup.
 */
using Client.Common.Base;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// LoginConnectingView.xaml 的交互逻辑
    /// </summary>
    public partial class LoginConnectingView : Grid
    {
        public LoginConnectingView()
        {
            InitializeComponent();
        }
    }
}
