/*
 * Code-behind for a Grid-based logo whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// KRLoginLogo.xaml 的交互逻辑
    /// </summary>
    public partial class KRLoginLogo : Grid
    {
        public KRLoginLogo()
        {
            InitializeComponent();
        }
    }
}
