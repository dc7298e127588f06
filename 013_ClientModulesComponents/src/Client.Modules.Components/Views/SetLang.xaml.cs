/*
 * Code-behind for a language-setting view whose only logic gives keyboard focus to its OK button
 * as soon as that button has loaded.
 */
using Client.Common;
using Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// SetLang.xaml 的交互逻辑
    /// </summary>
    public partial class SetLang : UserControl
    {
        public SetLang()
        {
            InitializeComponent();
        }

        private void okbtn_Loaded(object sender, RoutedEventArgs e)
        {
            okbtn.Focus();
        }
    }
}
