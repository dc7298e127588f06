/*
 * Prism module whose Initialize puts the Login view, backed by a new LoginViewModel, into the main
 * window's loginroot panel.
 */
using Client.Modules.LoginV2.ViewModels;
using Client.Modules.LoginV2.Views;
using Prism.Modularity;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.LoginV2
{
    /// <summary>
    /// 登录模块：在Shell的LoginMain窗口（其loginroot网格）中显示Login视图
    /// </summary>
    public class LoginV2Module : IModule
    {
        public void Initialize()
        {
            var loginroot = Application.Current.MainWindow.FindName("loginroot") as Panel;
            // Inserting at 0 keeps the view beneath later siblings in drawing order. A missing or
            // non-Panel loginroot throws here.
            loginroot.Children.Insert(0, new ContentControl { Content = new Login { DataContext = new LoginViewModel() } });
        }
    }
}
