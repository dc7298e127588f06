/*
 * Border-based icon whose constructor just loads its XAML markup; no other behaviour lives here.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Del.xaml 的交互逻辑
    /// </summary>
    public partial class Del : Border
    {
        public Del()
        {
            InitializeComponent();
        }
    }
}
