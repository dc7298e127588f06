/*
 * Grid-based icon whose constructor loads its XAML markup and adds no further behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Hide.xaml 的交互逻辑
    /// </summary>
    public partial class Hide : Grid
    {
        public Hide()
        {
            InitializeComponent();
        }
    }
}
