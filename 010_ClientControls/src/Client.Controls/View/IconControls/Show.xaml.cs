/*
 * Code-behind for a Grid-based icon; the constructor does nothing beyond loading its XAML.
 */
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Show.xaml 的交互逻辑
    /// </summary>
    public partial class Show : Grid
    {
        public Show()
        {
            InitializeComponent();
        }
    }
}
