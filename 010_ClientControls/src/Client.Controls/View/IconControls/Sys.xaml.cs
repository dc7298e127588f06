/*
 * Code-behind for the Sys icon control; it only loads the control's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Sys.xaml 的交互逻辑
    /// </summary>
    public partial class Sys
    {
        public Sys()
        {
            InitializeComponent();
        }
    }
}
