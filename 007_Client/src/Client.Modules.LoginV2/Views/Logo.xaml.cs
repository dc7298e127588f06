/*
 * Chooses which logo artwork is visible by toggling gpath, PGrid and gpathKR. The South Korea
 * region overrides everything else and shows only gpathKR. Otherwise IsCN or CulName picks between
 * gpath and PGrid, and CulName also loads a geometry into yytpath from a resource keyed by the
 * culture name. Property-changed callbacks do not run for default values, so gpath_Loaded applies
 * the CulName rule to the starting value. Whichever of these runs last determines what stays
 * visible.
 */
using Client.Basic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// Logo.xaml 的交互逻辑
    /// </summary>
    public partial class Logo : UserControl
    {
        public Logo()
        {
            InitializeComponent();
        }

        // Using a DependencyProperty as the backing store for IsCN.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsCNProperty =
            DependencyProperty.Register("IsCN", typeof(bool), typeof(Logo), new PropertyMetadata(true,
                new PropertyChangedCallback((sender, e) =>
                {
                    // The callback is static, so the affected Logo instance is taken from sender.
                    Logo item = sender as Logo;
                    if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
                    {
                        item.gpath.Visibility = Visibility.Collapsed;
                        item.PGrid.Visibility = Visibility.Collapsed;
                        item.gpathKR.Visibility = Visibility.Visible;
                        return;
                    }
                    // The new value is read back through ToString and bool.Parse. Setting IsCN to
                    // false shows PGrid and hides gpath; true does the reverse. gpathKR is left
                    // untouched outside South Korea.
                    if (!bool.Parse(e.NewValue.ToString()))
                    {
                        item.PGrid.Visibility = Visibility.Visible;
                        item.gpath.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        item.PGrid.Visibility = Visibility.Collapsed;
                        item.gpath.Visibility = Visibility.Visible;
                    }
                })));

        /// <summary>
        /// Bindings, styles and XAML set the value through SetValue directly, so these accessors
        /// hold no logic. The change callback above does the work.
        /// </summary>
        public bool IsCN
        {
            get { return (bool)GetValue(IsCNProperty); }
            set { SetValue(IsCNProperty, value); }
        }

        /// <summary>
        /// Defaults to "zh-CN". That default never raises the callback, which is why gpath_Loaded
        /// repeats this logic.
        /// </summary>
        public static readonly DependencyProperty CulNameProperty =
            DependencyProperty.Register("CulName", typeof(string), typeof(Logo), new PropertyMetadata("zh-CN",
                new PropertyChangedCallback((sender, e) =>
                {
                    Logo item = sender as Logo;
                    if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
                    {
                        item.gpath.Visibility = Visibility.Collapsed;
                        item.PGrid.Visibility = Visibility.Collapsed;
                        item.gpathKR.Visibility = Visibility.Visible;
                        return;
                    }

                    // The comparison is an exact, case-sensitive string match. For example,
                    // "ja-JP" shows gpath and, if Resources has a Geometry under "ja-JP", draws it
                    // in yytpath. "en-US" shows PGrid and hides gpath.
                    if (e.NewValue.ToString() != "en-US")
                    {
                        item.PGrid.Visibility = Visibility.Collapsed;
                        item.gpath.Visibility = Visibility.Visible;
                        // If the key is missing or holds something other than a Geometry, yytpath
                        // keeps whatever Data it had before.
                        if (item.Resources[e.NewValue.ToString()] is Geometry)
                        {
                            item.yytpath.Data = item.Resources[e.NewValue.ToString()] as Geometry;
                        }
                    }
                    else
                    {
                        item.PGrid.Visibility = Visibility.Visible;
                        item.gpath.Visibility = Visibility.Collapsed;
                    }
                })));

        public string CulName
        {
            get { return (string)GetValue(CulNameProperty); }
            set { SetValue(CulNameProperty, value); }
        }

        private void gpath_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the same region and culture rules as the CulName callback, using the current
            // CulName value, so the default "zh-CN" is handled on load.
            Logo me = this;
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                me.gpath.Visibility = Visibility.Collapsed;
                me.PGrid.Visibility = Visibility.Collapsed;
                me.gpathKR.Visibility = Visibility.Visible;
                return;
            }
            if (CulName != "en-US")
            {
                me.PGrid.Visibility = Visibility.Collapsed;
                me.gpath.Visibility = Visibility.Visible;
                if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
                {
                    return;
                }
                // Looks up this control's own Resources by culture name, for example "zh-CN".
                // yytpath is changed only when that lookup yields a Geometry.
                if (me.Resources[CulName] is Geometry)
                {
                    me.yytpath.Data = me.Resources[CulName] as Geometry;
                }
            }
            else
            {
                me.PGrid.Visibility = Visibility.Visible;
                me.gpath.Visibility = Visibility.Collapsed;
            }
        }
    }
}
