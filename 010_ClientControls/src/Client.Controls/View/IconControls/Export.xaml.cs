/*
 * Border-based icon whose code-behind does nothing but load its XAML markup on construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Export.xaml 的交互逻辑
    /// </summary>
    public partial class Export : Border
    {
        public Export()
        {
            InitializeComponent();
        }
    }
}
