/*
 * A borderless window with a transparent background.
 */
using System.Windows;
using System.Windows.Media;

namespace Client.Common.Base
{
    /// <summary>
    /// 无边框透明窗口，用于承载拖出的界面
    /// </summary>
    public class NoneWindow : Window
    {
        public NoneWindow()
        {
            WindowStyle = WindowStyle.None;
            // WPF allows AllowsTransparency only with WindowStyle.None, so the style is set first.
            AllowsTransparency = true;
            Background = Brushes.Transparent;
        }
    }
}
