/*
 * Code-behind for a settings panel where a slider drives image opacity and the current palette can
 * be saved under a typed name. On load the slider is set from the logged-in user's stored opacity
 * times 10, and slider moves flow through an Rx pipeline that writes value/10 to the cache, the
 * palette manager and the user configuration. The subscription lives from Loaded to Unloaded,
 * where it is disposed and the view model's UnLoadedAction runs. Saving checks the typed name
 * against existing custom color names and asks for confirmation before running
 * AddCustomColorCommand.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.MapModels;
using Client.Modules.Components.ViewModels;
using Client.Service.StaticService;
using Client.Service.WcfService;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// SensiorSet.xaml 的交互逻辑
    /// </summary>
    public partial class SensiorSet : UserControl
    {
        /// <summary>
        /// Holds the Rx subscription made in Loaded; disposing it in Unloaded stops slider moves
        /// from writing settings once the control leaves the tree.
        /// </summary>
        IDisposable valueChanged = null;
        bool isConfirm = false;
        public SensiorSet()
        {
            InitializeComponent();

            Loaded += SensiorSet_Loaded;
            Unloaded += SensiorSet_Unloaded;
        }
        private void SensiorSet_Unloaded(object sender, RoutedEventArgs e)
        {
            valueChanged?.Dispose();
            (this.DataContext as SettingsViewModel).UnLoadedAction();
        }
        private void SensiorSet_Loaded(object sender, RoutedEventArgs e)
        {
            // DistinctUntilChanged drops repeated values, then Throttle emits only after 200 ms
            // with no new value, so a drag saves once the slider rests. Throttle emits on a timer
            // thread, which is why the work below is marshalled back with Dispatcher.Invoke.
            valueChanged = Observable.FromEventPattern<RoutedPropertyChangedEventArgs<double>>(slider, "ValueChanged").Select(pattern => slider.Value)
                .ObserveOn(System.Windows.Application.Current.Dispatcher)
                .DistinctUntilChanged()
                .Throttle(TimeSpan.FromMilliseconds(200))
                .Subscribe(T =>
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() =>
                    {
                        // The slider uses a tenfold scale of the stored opacity: a slider value of
                        // 7 becomes 0.7, the inverse of the multiply by 10 in slider_Loaded.
                        var v = slider.Value / 10;
                        var client = new LocalClientService();
                        var LoginUser = client.GetUserConfiguration((y, k) => y == CacheService.Current.User.UserName.ToLower());
                        var p = System.Windows.Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as Controls.Themes.PaletteManager;
                        // Skips everything when the scaled value equals the stored opacity, so an
                        // emission that changes nothing saves nothing.
                        if (LoginUser.ImageOpacity != v)
                        {
                            // One chained assignment puts the same value into the cache, the user
                            // configuration and the palette manager, keeping all three in step.
                            CacheService.Current.ImageOpacity = LoginUser.ImageOpacity = p.ImageOpacity = v;
                            // Sends LoginUser with a callback that copies the new opacity into the
                            // view model's UserConfiguration, so the bound settings reflect what
                            // was saved.
                            Client.Common.Base.MessageBase.NotifyCallBack("UpdateUserConfigrations", () =>
                            {
                                var viewmodel = this.DataContext as SettingsViewModel;
                                viewmodel.UserConfiguration.ImageOpacity = LoginUser.ImageOpacity;
                            }, LoginUser);
                        }
                    });


                });
            MessageReceiver.MessageReceive(this.DataContext as ViewModelBase, "UpdateSliderValue", (Arg) =>
             {

             });

        }
        private void slider_Loaded(object sender, RoutedEventArgs e)
        {
            var client = new LocalClientService();
            var LoginUser = client.GetUserConfiguration((y, k) => y == CacheService.Current.User.UserName.ToLower());
            // Stored opacity is scaled by 10 for the slider; for example 0.5 shows as 5.
            slider.Value = LoginUser.ImageOpacity * 10;
        }

        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        private void slider_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty or whitespace-only name is refused with an info message before any lookup
            // is made.
            if (string.IsNullOrWhiteSpace(TB.Text))
            {
                Client.Common.Base.MessageBase.Info("名称不能为空！");
                return;
            }
            var vm = (this.DataContext as SettingsViewModel);
            // The current user's theme colors for the cached domain type; the entry with IsChecked
            // is the active theme.
            var Themes = new System.Collections.ObjectModel.ObservableCollection<StyleToColorVModel>(vm.LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType));

            // Existing custom names are fetched for the checked theme's colors, keeping the one
            // named after the domain type plus every color past index 5; .Result blocks until the
            // lookup completes.
            var list = new System.Collections.ObjectModel.ObservableCollection<PaletteModelVModel>(vm.LocalClientService.GetCustomColorNames(CacheService.Current.User.UserName.ToLower(),
                     Themes.FirstOrDefault(T => T.IsChecked)
                    .ColorNames.Where(T0 => T0.Name == CacheService.Current.DomainType.ToString() || Themes.FirstOrDefault(T => T.IsChecked).ColorNames.IndexOf(T0) > 5).ToList()).Result);

            // R is true when no existing custom color has the typed name; both branches run the
            // same command after confirmation and differ only in the prompt, save versus replace.
            var R = !list.Any(T => T.Name == TB.Text);
            if (R)
            {
                Client.Common.Base.MessageBase.Confirm("确定保存 " + TB.Text + " 的主题颜色 ？", () =>
                {
                    (this.DataContext as SettingsViewModel).AddCustomColorCommand.Execute(TB.Text);
                    isConfirm = true;
                });
            }
            else
            {
                Client.Common.Base.MessageBase.Confirm("已经存在该主题颜色！确定替换吗？", () =>
                {
                    (this.DataContext as SettingsViewModel).AddCustomColorCommand.Execute(TB.Text);
                    isConfirm = true;
                });
            }


        }
    }
}
