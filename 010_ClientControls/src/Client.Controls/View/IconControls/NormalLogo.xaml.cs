/*
 * Code-behind for a Grid-based logo that shows either the PGrid panel or the gpath shape, chosen
 * by region and culture. A private ViewModelBase is registered with MessageReceiver on Loaded and
 * gets UnLoadedAction on Unloaded. The CulName and IsCN callbacks and gpath_Loaded choose the
 * visible element. For gpath they take a Geometry resource, keyed by culture or KRVersion, and use
 * it as both gpath's clip and yytpath's data. IsSmall can switch the layout to a small visual
 * state.
 */
using Client.Basic;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Service.StaticService;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// NormalLogo.xaml 的交互逻辑
    /// </summary>
    public partial class NormalLogo : Grid
    {
        /// <summary>
        /// Per-control view model, handed to MessageReceiver each time the control loads.
        /// </summary>
        ViewModelBase ViewModelBase = new ViewModelBase();
        public NormalLogo()
        {
            InitializeComponent();
            this.Loaded += NormalLogo_Loaded;
            this.Unloaded += NormalLogo_Unloaded;
        }

        private void NormalLogo_Unloaded(object sender, RoutedEventArgs e)
        {
            // Calls the view model's UnLoadedAction whenever the control is removed from the
            // visual tree.
            this.ViewModelBase.UnLoadedAction();
        }
        private void NormalLogo_Loaded(object sender, RoutedEventArgs e)
        {
            // Registers the view model with an empty string argument and a handler that ignores
            // every message it receives.
            MessageReceiver.MessageReceive(this.ViewModelBase, "", (Arg) =>
            {
            });
        }
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement FE = sender as FrameworkElement;
            // The sending element shows only when the view process is DownLoad and IsDebug is
            // true; every other combination collapses it.
            if (CacheService.Current.ViewProcess != CurrentViewProcess.DownLoad)
            {
                FE.Visibility = Visibility.Collapsed;
            }
            else
            {
                FE.Visibility = (CacheService.Current.IsDebug) ?  Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Registered under the name IsSmall, which the IsSmall wrapper reads and writes. The
        /// callback acts only when the new value is true: it sets the col column width to zero and
        /// moves root to the ToSmall state without transitions. Setting false runs no branch.
        /// </summary>
        public static readonly DependencyProperty IsBigProperty =
           DependencyProperty.Register("IsSmall", typeof(bool), typeof(NormalLogo), new PropertyMetadata(false, (sender, e) =>
           {
               if (bool.Parse(e.NewValue.ToString()))
               {
                   (sender as NormalLogo).col.Width = new GridLength(0, GridUnitType.Pixel);
                   VisualStateManager.GoToElementState(((sender as NormalLogo).root as FrameworkElement), "ToSmall", false);
               }

           }));
        public bool IsSmall
        {
            get { return (bool)GetValue(IsBigProperty); }
            set { SetValue(IsBigProperty, value); }
        }

        public static readonly DependencyProperty IsCNProperty =
       DependencyProperty.Register("IsCN", typeof(bool), typeof(NormalLogo), new PropertyMetadata(true, (sender, e) =>
        {
            // In South Korea gpath is shown and the new value is ignored. Elsewhere, true shows
            // gpath and false shows PGrid. The callback runs only on a change, so the default true
            // applies nothing by itself.
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                (sender as NormalLogo).PGrid.Visibility = Visibility.Collapsed;
                (sender as NormalLogo).gpath.Visibility = Visibility.Visible;
                return;
            }
            if (!bool.Parse(e.NewValue.ToString()))
            {
                (sender as NormalLogo).PGrid.Visibility = Visibility.Visible;
                (sender as NormalLogo).gpath.Visibility = Visibility.Collapsed;
            }
            else
            {
                (sender as NormalLogo).PGrid.Visibility = Visibility.Collapsed;
                (sender as NormalLogo).gpath.Visibility = Visibility.Visible;
            }
        }));
        public bool IsCN
        {
            get { return (bool)GetValue(IsCNProperty); }
            set { SetValue(IsCNProperty, value); }
        }

        public static readonly DependencyProperty CulNameProperty =
            DependencyProperty.Register("CulName", typeof(string), typeof(NormalLogo), new PropertyMetadata("zh-CN", (sender, e) =>
            {
                // South Korea uses the KRVersion geometry. Any culture other than en-US looks up a
                // Geometry resource keyed by the culture name, for example "zh-CN". en-US shows
                // PGrid instead. If the resource is missing or is not a Geometry, gpath is still
                // made visible but keeps its previous clip.
                if(CountryBase.CountryRegion == CountryRegion.SouthKorea)
                {
                    (sender as NormalLogo).PGrid.Visibility = Visibility.Collapsed;
                    (sender as NormalLogo).gpath.Visibility = Visibility.Visible;
                    if ((sender as NormalLogo).Resources[("KRVersion")] is Geometry)
                    {
                        (sender as NormalLogo).gpath.Clip = ((sender as NormalLogo).Resources[("KRVersion")] as Geometry);
                        (sender as NormalLogo).yytpath.Data = (sender as NormalLogo).gpath.Clip;
                    }
                }
                else if (e.NewValue.ToString() != "en-US")
                {
                    (sender as NormalLogo).PGrid.Visibility = Visibility.Collapsed;
                    (sender as NormalLogo).gpath.Visibility = Visibility.Visible;
                    if ((sender as NormalLogo).Resources[(e.NewValue.ToString())] is Geometry)
                    {
                        (sender as NormalLogo).gpath.Clip = ((sender as NormalLogo).Resources[(e.NewValue.ToString())] as Geometry);
                        (sender as NormalLogo).yytpath.Data = (sender as NormalLogo).gpath.Clip;
                    }
                }
                else
                {
                    (sender as NormalLogo).PGrid.Visibility = Visibility.Visible;
                    (sender as NormalLogo).gpath.Visibility = Visibility.Collapsed;
                }

            }));

        public string CulName
        {
            get { return (string)GetValue(CulNameProperty); }
            set { SetValue(CulNameProperty, value); }
        }
        private void gpath_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the CulName rules with the current value at load time, because the change
            // callback does not run for an unchanged default such as "zh-CN".
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                PGrid.Visibility = Visibility.Collapsed;
                gpath.Visibility = Visibility.Visible;
                if (Resources[("KRVersion")] is Geometry)
                {
                    gpath.Clip = (Resources[("KRVersion")] as Geometry);
                    yytpath.Data = gpath.Clip;
                }
            }
            else if (CulName != "en-US")
            {
                PGrid.Visibility = Visibility.Collapsed;
                gpath.Visibility = Visibility.Visible;
                if (Resources[(CulName)] is Geometry)
                {
                    gpath.Clip = (Resources[(CulName)] as Geometry);
                    yytpath.Data = gpath.Clip;
                }
            }
            else
            {
                PGrid.Visibility = Visibility.Visible;
                gpath.Visibility = Visibility.Collapsed;
            }
        }
    }
}
