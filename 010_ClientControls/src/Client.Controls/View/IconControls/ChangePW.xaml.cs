/*
 * Code-behind for a Grid-based icon; its constructor only loads the XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// ChangePW.xaml 的交互逻辑
    /// </summary>
    public partial class ChangePW : Grid
    {
        public ChangePW()
        {
            InitializeComponent();
        }
    }
}
