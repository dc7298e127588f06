/*
 * On load, runs InitData synchronously and then awaits GetThemeStyles; being async void,
 * LoadedAction cannot be awaited by whoever triggers it.
 */
namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// 主题颜色窗口：设置窗口的颜色部分，打开时自行载入当前颜色
    /// </summary>
    public class ThemeColorSettingsViewModel : SettingsViewModel
    {
        public override async void LoadedAction()
        {
            InitData();
            await GetThemeStyles();
        }
    }
}
