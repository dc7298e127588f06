/*
 * Code-behind for a Grid-based icon that only loads its XAML in the constructor.
 */
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// LangSetting.xaml 的交互逻辑
    /// </summary>
    public partial class LangSetting : Grid
    {
        public LangSetting()
        {
            InitializeComponent();
        }
    }
}
