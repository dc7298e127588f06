/*
 * Code-behind for a Grid-based icon whose constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Set.xaml 的交互逻辑
    /// </summary>
    public partial class Set : Grid
    {
        public Set()
        {
            InitializeComponent();
        }
    }
}
