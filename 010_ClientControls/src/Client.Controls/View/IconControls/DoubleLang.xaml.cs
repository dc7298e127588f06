/*
 * Grid-based icon with no code-behind logic beyond loading its XAML markup in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// DoubleLang.xaml 的交互逻辑
    /// </summary>
    public partial class DoubleLang : Grid
    {
        public DoubleLang()
        {
            InitializeComponent();
        }
    }
}
