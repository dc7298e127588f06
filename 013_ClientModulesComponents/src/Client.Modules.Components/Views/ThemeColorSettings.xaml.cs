/*
 * Code-behind for a dialog that saves the current theme colors under a typed name. isConfirm
 * records whether a save was confirmed; when the host window closes without one, the Closing
 * handler runs ResetAllColorCommand, while a confirmed save sets the flag first and then closes.
 * The cancel button runs the reset itself and closes. A bare UserControl1 partial class sits
 * alongside it.
 */
using Client.Common.Base;
using Client.MapModels;
using Client.Modules.Components.ViewModels;
using Client.Service.StaticService;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// ThemeColorSettings.xaml 的交互逻辑
    /// </summary>
    public partial class ThemeColorSettings : UserControl
    {
        /// <summary>
        /// Stays false until a save is confirmed and gates the reset in the Closing handler.
        /// </summary>
        bool isConfirm = false;


        public ThemeColorSettings()
        {
            InitializeComponent();

            Loaded += ThemeColorSettings_Loaded;
        }

        private void ThemeColorSettings_Loaded(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Closing += ThemeColorSettings_Closing;
        }

        private void ThemeColorSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without a confirmed save the reset runs on any close, including one from the
            // window's own close button.
            if (this.isConfirm == false)
                (this.DataContext as ThemeColorSettingsViewModel).ResetAllColorCommand.Execute(null);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ThemeColorSettingsViewModel).ResetAllColorCommand.Execute(null);
            isConfirm = false;
            Window.GetWindow(this).Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(TB.Text))
            {
                Client.Common.Base.MessageBase.Info("名称不能为空！");
                return;
            }
            var vm = (this.DataContext as ThemeColorSettingsViewModel);
            var Themes = new System.Collections.ObjectModel.ObservableCollection<StyleToColorVModel>(vm.LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType));
            // Same lookup as in SensiorSet: names for the checked theme's domain-type color and
            // its colors past index 5, awaited synchronously through .Result.
            var list = new System.Collections.ObjectModel.ObservableCollection<PaletteModelVModel>(vm.LocalClientService.GetCustomColorNames(CacheService.Current.User.UserName.ToLower(),
                Themes.FirstOrDefault(T => T.IsChecked)
                .ColorNames.Where(T0 => T0.Name == CacheService.Current.DomainType.ToString() || Themes.FirstOrDefault(T => T.IsChecked).ColorNames.IndexOf(T0) > 5).ToList()).Result);
            // R true means the name is new; in both branches the confirmation callback saves, sets
            // isConfirm and closes the window.
            var R = !list.Any(T => T.Name == TB.Text);
            if (R)
            {
                Client.Common.Base.MessageBase.Confirm("确定保存 " + TB.Text + " 的主题颜色 ？", () =>
                {
                    (this.DataContext as ThemeColorSettingsViewModel).AddCustomColorCommand.Execute(TB.Text);
                    // Set before Close, because Close raises Closing synchronously and that
                    // handler reads the flag to skip the reset.
                    this.isConfirm = true;
                    Window.GetWindow(this).Close();
                });
            }
            else
            {
                Client.Common.Base.MessageBase.Confirm("已经存在该主题颜色！确定替换吗？", () =>
                {
                    (this.DataContext as ThemeColorSettingsViewModel).AddCustomColorCommand.Execute(TB.Text);
                    this.isConfirm = true;
                    Window.GetWindow(this).Close();
                });
            }
        }
    }

    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            this.InitializeComponent();
        }
    }
}
