/*
 * Grid-based icon; the constructor only calls InitializeComponent to load its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Exit.xaml 的交互逻辑
    /// </summary>
    public partial class Exit : Grid
    {
        public Exit()
        {
            InitializeComponent();
        }
    }
}
