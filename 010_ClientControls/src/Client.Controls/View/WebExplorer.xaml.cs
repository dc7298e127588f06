/*
 * Code-behind for a web-explorer control that loads its XAML markup and exposes a ReturnCommand
 * dependency property stored under the field commandProperty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Controls.View
{
    /// <summary>
    /// WebExplorer.xaml 的交互逻辑
    /// </summary>
    public partial class WebExplorer : UserControl
    {
        public WebExplorer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 返回按钮command
        /// </summary>
        public ICommand ReturnCommand
        {
            get
            {
                // The registered name is ReturnCommand while the field is commandProperty; default
                // metadata leaves the value null, and no change callback reacts here.
                return (ICommand)this.GetValue(commandProperty);
            }
            set
            {
                this.SetValue(commandProperty, value);
            }
        }
        
        /// <summary>
        /// commandProperty
        /// </summary>
        public static readonly DependencyProperty commandProperty = DependencyProperty.Register("ReturnCommand", typeof(ICommand), typeof(WebExplorer), new PropertyMetadata());
    }
}
