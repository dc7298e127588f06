/*
 * Grid-based icon whose code-behind only loads its XAML markup via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Checked.xaml 的交互逻辑
    /// </summary>
    public partial class Checked : Grid
    {
        public Checked()
        {
            InitializeComponent();
        }
    }
}
