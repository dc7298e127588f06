/*
 * Code-behind for the main settings view: on load it clears the view model's IsCustomColor flag
 * and hooks the host window's Closing event, which runs ResetAllColorCommand and then unhooks
 * itself. One button toggles the shared palette manager's IsImage flag.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.MapModels;
using Client.Modules.Components.ViewModels;
using Client.Service.StaticService;
using Client.Controls.Themes;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// Settings.xaml 的交互逻辑
    /// </summary>
    public partial class Settings : UserControl
    {
        public Settings()
        {
            InitializeComponent();
            Loaded += Settings_Loaded;
        }

        private void Settings_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as SettingsViewModel).IsCustomColor = false;
            // The host window is only reachable once the control is in the visual tree, so the
            // Closing hook is added on Loaded rather than in the constructor.
            Window.GetWindow(this).Closing += Settings_Closing;
        }

        private void Settings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (this.DataContext as SettingsViewModel).ResetAllColorCommand.Execute(null);
            // Removing the handler after the reset leaves the window holding no reference back to
            // this view.
            Window.GetWindow(this).Closing -= Settings_Closing;
        }


        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void okbtn_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The palette manager is found by key in the first merged application dictionary, the
            // same instance the opacity slider in SensiorSet writes to.
            var p = System.Windows.Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as Controls.Themes.PaletteManager;
            p.IsImage = !p.IsImage;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }
    }
}
