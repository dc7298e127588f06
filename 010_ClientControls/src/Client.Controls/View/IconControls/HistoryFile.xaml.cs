/*
 * Code-behind for a Grid-based icon that loads its XAML markup and adds a bool Show dependency
 * property, false unless set or bound.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// HistoryFile.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryFile : Grid
    {
        public HistoryFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否显示内容
        /// </summary>
        public bool Show
        {
            // Unboxes the stored bool; the registered default of false means there is always a
            // value to unbox.
            get { return (bool)GetValue(ShowProperty); }
            set { SetValue(ShowProperty, value); }
        }
        /// <summary>
        /// Show DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ShowProperty = DependencyProperty.Register("Show", typeof(bool), typeof(HistoryFile), new PropertyMetadata(false));
    }
}
