/*
 * Code-behind for a file item view whose only state is ImageSize, registered with default 16; the
 * constructor sets a local value of 24, which outranks style setters.
 */
using System.Windows;
using System.Windows.Controls;

namespace TortaTec.View
{
    /// <summary>
    /// FileItem.xaml 的交互逻辑
    /// </summary>
    public partial class FileItem : UserControl
    {
        public FileItem()
        {
            InitializeComponent();
            this.ImageSize = 24;
        }

        public double ImageSize
        {
            get { return (double)GetValue(ImageSizeProperty); }
            set { SetValue(ImageSizeProperty, value); }
        }

        public static readonly DependencyProperty ImageSizeProperty =
            DependencyProperty.Register("ImageSize", typeof(double), typeof(FileItem), new PropertyMetadata(16.0));
    }
}
