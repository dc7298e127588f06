/*
 * Code-behind for a Grid-based icon that loads its XAML and exposes a Show flag, stored as a
 * dependency property so it can be bound or styled.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// MyMemory.xaml 的交互逻辑
    /// </summary>
    public partial class MyMemory : Grid
    {
        /// <summary>
        /// Defaults to false and registers no change callback.
        /// </summary>
        public static readonly DependencyProperty ShowProperty =
          DependencyProperty.Register("Show", typeof(bool), typeof(MyMemory), new PropertyMetadata(false));
        public MyMemory()
        {
            InitializeComponent();
        }
        public bool Show
        {
            get { return (bool)GetValue(ShowProperty); }
            set { SetValue(ShowProperty, value); }
        }
    }
}
