/*
 * Code-behind for a memories-and-files window whose DataContext is expected to be a
 * MemoriesAndFilesViewModel. On load it registers message handlers on that view model to change
 * the minimum width, close the window and rebuild the language menu. On unload it calls the view
 * model's UnLoadedAction. HandleMenuExpand animates the left-side panels and then lets the view
 * model switch to the memory or file menu. Other handlers set element visibility from the cached
 * domain type or the country region.
 */
using Client.Common.Base;
using Client.Controls.AnimationHelper;
using Client.Modules.Components.ViewModels;
using Client.Service.StaticService;
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Client.Modules.Components.Views
{
    public partial class MemoriesAndFiles : Window
    {
        public MemoriesAndFiles()
        {
            this.InitializeComponent();
            this.Loaded += this.MemoriesAndFiles_Loaded;
            this.Unloaded += this.MemoriesAndFiles_Unloaded;
        }

        private void MemoriesAndFiles_Unloaded(object sender, RoutedEventArgs e)
        {
            var arg = DataContext as MemoriesAndFilesViewModel;
            // Lets the view model release whatever it set up for this window; runs on every
            // unload.
            arg.UnLoadedAction();
           
        }

        private void MemoriesAndFiles_Loaded(object sender, RoutedEventArgs e)
        {
            var arg = DataContext as MemoriesAndFilesViewModel;
            // The AdjustMinWidth payload is turned into text and parsed as a double, so a payload
            // of 640 sets MinWidth to 640; a non-numeric payload makes double.Parse throw.
            arg.MessageReceive("AdjustMinWidth", minWidth =>
            {
                this.MinWidth = double.Parse(minWidth.ToString());
            });

            arg.MessageReceive("Restart", Arg =>
            {
                this.Close();
            });

            arg.MessageReceive("UpdateLangMenus", Arg =>
            {
                UpdateMenus();
            });
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click toggles between maximized and normal; any other press starts dragging
            // the window.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
            }
            else
            {
                DragMove();
            }
        }

        /// <summary>
        /// Only IsSplit changes what gets animated: rootleft is included unless the view is split.
        /// Every target is passed with ViewModel.MenuWidth.
        /// </summary>
        public void HandleMenuExpand()
        {
            var ViewModel = DataContext as MemoriesAndFilesViewModel;
            Storyboard sb=null;
            if (ViewModel.IsMenuDetail)
            {
                if (!ViewModel.IsSplit)
                {
                    sb = AnimationHelper.ExpandMutilStoryboard(new FrameworkElement[] { rootleft, LeftMenu, MenuGrid, LeftGrid, TitleGrid }, ViewModel.MenuWidth);
                }
                else
                {
                    sb = AnimationHelper.ExpandMutilStoryboard(new FrameworkElement[] {  LeftMenu, MenuGrid, LeftGrid, TitleGrid }, ViewModel.MenuWidth);
                }
            }
            else
            {
                if (!ViewModel.IsSplit)
                {
                    sb = AnimationHelper.ExpandMutilStoryboard(new FrameworkElement[] { rootleft, LeftMenu, MenuGrid, LeftGrid, TitleGrid }, ViewModel.MenuWidth);
                }
                else
                {
                    sb = AnimationHelper.ExpandMutilStoryboard(new FrameworkElement[] { LeftMenu, MenuGrid, LeftGrid, TitleGrid }, ViewModel.MenuWidth);
                }
            }


            if (sb != null)
            {
                // The menu switch waits for Completed, so the view model changes menus only after
                // the animation ends. IsExpand1 takes priority over IsExpand2.
                sb.Completed += (sender, e) =>
                {
                    if (ViewModel.IsExpand1)
                    {
                        ViewModel.HandleChangeMemoryMenu();
                    }
                    else if (ViewModel.IsExpand2)
                    {
                        ViewModel.HandleChangeFileMenu();
                    }
                };
            }


           

            // With no storyboard, the same menu switch runs at once.
            if (sb != null)
            {
                sb.Begin();
            }
            else
            {
                if (ViewModel.IsExpand1)
                {
                    ViewModel.HandleChangeMemoryMenu();
                }
                else if (ViewModel.IsExpand2)
                {
                    ViewModel.HandleChangeFileMenu();
                }
            }
        }

        private void calDateTo_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
         
        }

        private void calDateFrom_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
          
        }

        private void TitleGrid_Loaded(object sender, RoutedEventArgs e)
        {
            var grid = sender as Grid;
            // Grids without a Tag keep their XAML visibility. A tagged grid shows only when its
            // Tag text equals the cached DomainType text.
            if (grid is Grid grid1 && grid1.Tag != null)
            {
                grid1.Visibility = CacheService.Current.DomainType.ToString() == grid1.Tag.ToString() ? Visibility.Visible : Visibility.Collapsed;
            }

        }

        private void menuBR_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateMenus();
        }

        /// <summary>
        /// Reaches the main view by position: the main window's Content must be a Border, whose
        /// Child is a Grid, whose first child is a ContentControl hosting a UserControl. Each call
        /// replaces menuBR's ContextMenu with a new one whose items bind to MainMenus on that
        /// UserControl's DataContext.
        /// </summary>
        private void UpdateMenus()
        {
            Border DashboardControlParent = Application.Current.MainWindow.Content as Border;
            Grid dbcGrid = DashboardControlParent.Child as Grid;
            ContentControl sp = dbcGrid.Children[0] as ContentControl;
            UserControl arg = sp.Content as UserControl;

            ContextMenu context = new ContextMenu();
            menuBR.ContextMenu = context;

            //语言选择
            context.SetBinding(ItemsControl.ItemsSourceProperty, new Binding()
            {
                Source = arg,
                Path = new PropertyPath("DataContext.MainMenus"),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
        }

        private void krlogo_Loaded(object sender, RoutedEventArgs e)
        {
            // krlogo shows only for the South Korea region, and cnlogos does the reverse, so once
            // both have loaded they are never visible together.
            if (Basic.CountryBase.CountryRegion == Basic.CountryRegion.SouthKorea)
                (sender as FrameworkElement).Visibility = Visibility.Visible;
            else
                (sender as FrameworkElement).Visibility = Visibility.Collapsed;
        }

        private void cnlogos_Loaded(object sender, RoutedEventArgs e)
        {
            if (Basic.CountryBase.CountryRegion == Basic.CountryRegion.SouthKorea)
                (sender as FrameworkElement).Visibility = Visibility.Collapsed;
            else
                (sender as FrameworkElement).Visibility = Visibility.Visible;
        }
    }
}
