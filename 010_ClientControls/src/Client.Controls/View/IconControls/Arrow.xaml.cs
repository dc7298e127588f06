/*
 * Code-behind for a Grid-based arrow icon that loads its XAML markup and exposes a Color brush for
 * its lines.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Arrow.xaml 的交互逻辑
    /// </summary>
    public partial class Arrow : Grid
    {
        public Arrow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 依赖属性ColorProperty
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(System.Windows.Media.Brush), typeof(Arrow), new PropertyMetadata(Brushes.White));
        /// <summary>
        /// 线条颜色
        /// </summary>
        public System.Windows.Media.Brush Color
        {
            // Returns whatever brush the property system resolves, which is white when nothing
            // sets or binds it.
            get { return (System.Windows.Media.Brush)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
    }
}
