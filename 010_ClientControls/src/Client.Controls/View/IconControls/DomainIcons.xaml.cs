/*
 * UserControl whose code-behind only loads its XAML markup through InitializeComponent, adding no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// DomainIcons.xaml 的交互逻辑
    /// </summary>
    public partial class DomainIcons : UserControl
    {
        public DomainIcons()
        {
            InitializeComponent();
        }
    }
}
