/*
 * Code-behind for a WPF menu view that coordinates the MainMenuViewModel with a
 * TransitionPresenter reached through the TpBehaviour. On Loaded it caches the presenter, then
 * Init subscribes to named MessageEvent messages and copies the current file name and type into
 * the view model. The subscription tokens go into the view model's SubscriptionTokens, and
 * UnLoadedAction runs on Unloaded. Clicks mark the presenter's content model as FromMenu and then
 * expand the left panel, the right panel or the central menu. The IsHasFile property and the
 * HandleHasFile/HandleNoFile storyboards animate between the menu and file states, and both
 * storyboards share one stored index.
 */
using Client.Common;
using Client.Common.Prism;
using Client.Common.Transition;
using Client.Common.ViewModel;
using Client.Controls.Attched;
using Client.Controls.Base;
using Client.Controls.Controls;
using Client.Modules.LoginV2.ViewModels;
using Client.Service.StaticService;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;
using static Client.Common.Base.EventAggregatorHelper;
using static Client.Common.Base.PrismAsyncHelper;
using Client.Common.Base;
using Client.Controls.AnimationHelper;
using Client.Basic;
using Client.EntityModels.Enums;
using Client.Service.WcfService;

namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// MainMenu.xaml 的交互逻辑
    /// </summary>
    public partial class MainMenu : UserControl
    {
        /// <summary>
        /// Set in MainMenu_Loaded from the first behavior on root. The IsHasFile callback reads it,
        /// so it stays null until the control has loaded.
        /// </summary>
        TransitionPresenter TransitionPresenter;

        public MainMenu()
        {
            InitializeComponent();
            // Init runs from Loaded rather than here because it reads DataContext and named
            // elements such as TpBehaviour.
            Loaded += MainMenu_Loaded;
            this.Unloaded += MainMenu_Unloaded;
        }

        /// <summary>
        /// Hands teardown to the view model's UnLoadedAction. That view model also holds the
        /// SubscriptionTokens list that Init fills.
        /// </summary>
        void MainMenu_Unloaded(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModelBase).UnLoadedAction();
        }

        private void Init()
        {

            // Each subscription is registered by reference into the view model's
            // SubscriptionTokens, so all of them are tied to that one list. "HandleRepeatAni"
            // passes this control to AnimationHelper's forever-storyboard handling.
            MessageEventExtessions.Register(EventAggregator.GetEvent<MessageEvent>().Subscribe("HandleRepeatAni", (Arg) =>
            {

                AnimationHelper.HandleForeverStoryBoard(this);
            }, true), ref (DataContext as ViewModelBase).SubscriptionTokens);

            MessageEventExtessions.Register(EventAggregator.GetEvent<MessageEvent>().Subscribe("MainMenuLangCollapsed", Arg =>
            {
            }, true), ref (DataContext as ViewModelBase).SubscriptionTokens);

            MessageEventExtessions.Register(EventAggregator.GetEvent<MessageEvent>().Subscribe("MainMenuLangExpand", Arg =>
            {
            }, true), ref (DataContext as ViewModelBase).SubscriptionTokens);


            //文件类型变化时发送消息，显示不同图标
            MessageEventExtessions.Register(EventAggregator.GetEvent<MessageEvent>().Subscribe("UpdateFileType", Arg =>
            {
                (DataContext as MainMenuViewModel).FileType = (TransFileType)(Arg.MessageData);


            }, true), ref (DataContext as ViewModelBase).SubscriptionTokens);

            // "StartTranslate" first plays HideFourMenu and runs ToTranslateCommand with the
            // message payload only after the storyboard completes, so the command never starts
            // while the menu is still visible.
            MessageEventExtessions.Register(EventAggregator.GetEvent<MessageEvent>().Subscribe("StartTranslate", Arg =>
            {
                var storyboard = Resources["HideFourMenu"] as Storyboard;
                // Declared as null first so the lambda can refer to itself and detach after one
                // run. Without this, every later message would add another handler, and each
                // completion would execute the command once for every earlier message as well.
                EventHandler completed = null;
                completed = (sender2, e2) =>
                {
                    (this.DataContext as MainMenuViewModel).ToTranslateCommand.Execute(Arg.MessageData);
                    storyboard.Completed -= completed;

                };
                storyboard.Completed += completed;
                storyboard.Begin();


            }, true), ref (DataContext as ViewModelBase).SubscriptionTokens);



            // With no presenter, Init stops here after the subscriptions are registered, and the
            // view model's file state is left unchanged.
            TransitionPresenter TransitionPresenter = TpBehaviour.TransitionPresenter as TransitionPresenter;
            if (TransitionPresenter == null) return;

            // Null when the presenter's Content is not a UILogedMenuModel.
            var DataContxt = TransitionPresenter.Content as UILogedMenuModel;

            // When the view model already reports a file, only its name and type are refreshed
            // from the presenter's data context. Otherwise the code probes two sources to decide
            // whether a file exists.
            if (!(DataContext as MainMenuViewModel).IsHasFile)
            {
                // A null content model throws on the FileType read, and the catch turns that into
                // "no file". A non-null model counts as having a file only when FileType is set.
                try
                {
                    (this.DataContext as MainMenuViewModel).IsHasFile = DataContxt.FileType == null ? false : true;
                }
                catch
                {
                    (this.DataContext as MainMenuViewModel).IsHasFile = false;
                }

                // A file found through the content model takes its name from the presenter's data
                // context and its type from the content model.
                if ((this.DataContext as MainMenuViewModel).IsHasFile)
                {
                    (this.DataContext as MainMenuViewModel).TransFileName = (TransitionPresenter.DataContext as ViewModelBase).TransFileName;
                    (this.DataContext as MainMenuViewModel).FileType = DataContxt.FileType;

                }
                else
                {
                    // Fallback source: the presenter's data context as a LoginViewModel carries
                    // its own IsHasFile flag. When that flag is true, the name and type are copied
                    // from it.
                    if ((TransitionPresenter.DataContext as LoginViewModel).IsHasFile)
                    {
                        (this.DataContext as MainMenuViewModel).IsHasFile = true;
                        (this.DataContext as MainMenuViewModel).TransFileName = (TransitionPresenter.DataContext as ViewModelBase).TransFileName;
                        (this.DataContext as MainMenuViewModel).FileType = (TransitionPresenter.DataContext as ViewModelBase).TransFileType;

                    }
                }

            }
            else
            {
                (this.DataContext as MainMenuViewModel).TransFileName = (TransitionPresenter.DataContext as ViewModelBase).TransFileName;
                (this.DataContext as MainMenuViewModel).FileType =(( TransitionPresenter.DataContext as ViewModelBase).TransFileType);
            }
        }

        void MainMenu_Loaded(object sender, RoutedEventArgs e)
        {
            // Takes the first behavior attached to root, which is expected to be a TpBehaviour.
            // Init runs after the field is set.
            TransitionPresenter = (Interaction.GetBehaviors(root)[0] as TpBehaviour).TransitionPresenter as TransitionPresenter;
            Init();
        }

        /// <summary>
        /// The left grid marks the content model FromMenu before the left panel opens. The right
        /// grid handler below follows the same order.
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HandleMenusVar();

            HandleLeft();
        }

        private void Grid_MouseLeftButtonDown_2(object sender, MouseButtonEventArgs e)
        {
            HandleMenusVar();

            HandleRight();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Ends the whole process immediately with exit code 0 and skips the normal window
            // shutdown.
            Environment.Exit(0);
        }

        /// <summary>
        /// Toggles the central menu. When nothing is expanded, the menu opens. When the menu is
        /// open, the adorner on Up is hidden and the menu closes. When only a side panel is open,
        /// nothing changes.
        /// </summary>
        public void HiddenAll()
        {
            var ViewModel = this.DataContext as MainMenuViewModel;

            if (!ViewModel.IsExpandMenu && !ViewModel.IsExpandLeft && !ViewModel.IsExpandRight)
            {
                ViewModel.IsExpandMenu = true;
            }
            else
            {
                if (ViewModel.IsExpandMenu)
                {
                    AdornerAttched.SetIsShowAdorner(Up, false);
                    ViewModel.IsExpandMenu = false;
                }
            }
        }

        /// <summary>
        /// Leaves the left panel as the only expanded area. The three flags are set inside an
        /// action passed to DelayAction with 0.01 instead of immediately.
        /// </summary>
        private void HandleLeft()
        {
            var ViewModel = this.DataContext as MainMenuViewModel;

            Action action = () =>
            {
                AdornerAttched.SetIsShowAdorner(Up, false);

                ViewModel.IsExpandMenu = false;
                ViewModel.IsExpandLeft = true;
                ViewModel.IsExpandRight = false;
            };

            PrismAsyncHelper.DelayAction(action, 0.01);
        }

        /// <summary>
        /// Mirror of HandleLeft: the right panel becomes the only expanded area through the same
        /// delayed action.
        /// </summary>
        private void HandleRight()
        {

            var ViewModel = this.DataContext as MainMenuViewModel;

            Action action = () =>
            {
                AdornerAttched.SetIsShowAdorner(Up, false);

                ViewModel.IsExpandMenu = false;
                ViewModel.IsExpandRight = true;
                ViewModel.IsExpandLeft = false;
            };

            PrismAsyncHelper.DelayAction(action, 0.01);


        }

        /// <summary>
        /// Follows IsShowMenu. Example: with IsShowMenu true and the menu closed, a delayed action
        /// opens the menu and closes both side panels. With IsShowMenu false and the menu open, the
        /// Up adorner is hidden and the menu closes at once. The other two combinations do nothing.
        /// </summary>
        public void HandleMenu()
        {
            var ViewModel = this.DataContext as MainMenuViewModel;

            if (ViewModel.IsShowMenu)
            {
                if (!ViewModel.IsExpandMenu)
                {
                    PrismAsyncHelper.DelayAction(() =>
                    {

                        ViewModel.IsExpandMenu = true;
                        ViewModel.IsExpandRight = false;
                        ViewModel.IsExpandLeft = false;

                    }, 0.01);
                }
            }
            else
            {
                if (ViewModel.IsExpandMenu)
                {
                    AdornerAttched.SetIsShowAdorner(Up, false);
                    ViewModel.IsExpandMenu = false;

                }
            }
        }
        /// <summary>
        /// Same branches as HandleMenu, with one console trace line written inside the delayed
        /// action.
        /// </summary>
        public void HandleMenu2()
        {
            var ViewModel = this.DataContext as MainMenuViewModel;

            if (ViewModel.IsShowMenu)
            {
                if (!ViewModel.IsExpandMenu)
                {
                    PrismAsyncHelper.DelayAction(() =>
                    {
                        ViewModel.IsExpandMenu = true;
                        ViewModel.IsExpandRight = false;
                        Console.WriteLine(" ViewModel.IsExpandRight = false 2");
                        ViewModel.IsExpandLeft = false;
                       
                    }, 0.01);
                }
            }
            else
            {
                if (ViewModel.IsExpandMenu)
                {
                    AdornerAttched.SetIsShowAdorner(Up, false);
                    ViewModel.IsExpandMenu = false;

                }
            }
        }

        private void MenuItem_Click2(object sender, RoutedEventArgs e)
        {
        }

        public bool IsHasFile
        {
            get { return (bool)GetValue(IsHasFileProperty); }
            set { SetValue(IsHasFileProperty, value); }
        }

        /// <summary>
        /// The callback forwards changes to the view model's IsHasFile, with different timing for
        /// each value. False is applied immediately. True is applied only when the presenter next
        /// raises TransitionEnd, so the view model changes after the page transition finishes.
        /// </summary>
        public static readonly DependencyProperty IsHasFileProperty =
            DependencyProperty.Register("IsHasFile", typeof(bool), typeof(MainMenu), new PropertyMetadata(false,
                new PropertyChangedCallback((sender, e) =>
                {

                    if (e.NewValue != null)
                    {
                        var Menu = (sender as MainMenu);
                        var vm = Menu.DataContext as MainMenuViewModel;

                        // The new value is parsed from its string form. A true value arriving
                        // while the cached presenter is still null is not forwarded.
                        if (Boolean.Parse(e.NewValue.ToString()))
                        {
                            if (Menu.TransitionPresenter != null)
                            {
                                RoutedEventHandler transitionEnd = null;
                                // One-shot handler that detaches itself after applying the value,
                                // so a later transition does not re-apply it.
                                transitionEnd = (sender2, e2) =>
                                {
                                    vm.IsHasFile = Boolean.Parse(e.NewValue.ToString());
                                    Menu.TransitionPresenter.TransitionEnd -= transitionEnd;
                                };
                                Menu.TransitionPresenter.TransitionEnd += transitionEnd;
                            }
                        }
                        else
                        {
                            vm.IsHasFile = Boolean.Parse(e.NewValue.ToString());
                        }
                    }
                })));
        /// <summary>
        /// Index (0 to 3) of the last MenuToFile storyboard played. HandleNoFile reads it to play
        /// the FileToMenu storyboard with the same number.
        /// </summary>
        int StoryIntSeed = 0;

        public void HandleHasFile()
        {
            var random = new Random();
            // Next(0, 4) yields 0, 1, 2 or 3.
            var number = random.Next(0, 4);

            // Prevents the same animation from playing twice in a row. Example: with the previous
            // index 1, a draw of 1 becomes 2. With the previous index 3, a draw of 3 becomes 2.
            // Because the seed starts at 0, a first draw of 0 becomes 1.
            if (number == StoryIntSeed)
            {
                if (number == 3)
                {
                    number--;
                }
                else
                {
                    number++;
                }
            }

            StoryIntSeed = number;
            // Looks up the resource keys MenuToFile0 to MenuToFile3.
            var storyboard = Resources[$"MenuToFile{StoryIntSeed}"] as Storyboard;

            EventHandler completed = null;
            completed = (sender2, e2) =>
            {
                storyboard.Completed -= completed;
            };
            storyboard.Completed += completed;

            storyboard?.Begin();
        }

        /// <summary>
        /// Reverses the last menu-to-file animation by using the same index. On completion, if the
        /// presenter's data context has a non-empty TransFileName and is not translating, the file
        /// is opened through LocalClientService. The same completion step also stores the name in
        /// CacheService and sends "UpdateTranslateFileName".
        /// </summary>
        public void HandleNoFile()
        {
            var storyboard = Resources[$"FileToMenu{StoryIntSeed}"] as Storyboard;

            EventHandler completed = null;
            completed = (sender2, e2) =>
            {
                var Presenter = (this.TpBehaviour.TransitionPresenter as TransitionPresenter);
                if (!string.IsNullOrEmpty((Presenter.DataContext as ViewModelBase).TransFileName)
                    && !(Presenter.DataContext as ViewModelBase).IsTranslating)
                {
                    LocalClientService.OpenTransletedFile((Presenter.DataContext as ViewModelBase).TransFileName, false);
                    Service.StaticService.CacheService.Current.TransFileName = (Presenter.DataContext as ViewModelBase).TransFileName;
                    MessageBase.NotifyObject("UpdateTranslateFileName");
                }
                storyboard.Completed -= completed;
            };
            storyboard.Completed += completed;

            storyboard?.Begin();

        }

        public bool IsCorner
        {
            get { return (bool)GetValue(IsCornerProperty); }
            set { SetValue(IsCornerProperty, value); }
        }

        public static readonly DependencyProperty IsCornerProperty =
            DependencyProperty.Register("IsCorner", typeof(bool), typeof(MainMenu), new PropertyMetadata(false,
               new PropertyChangedCallback((sender, e) =>
               {
                   if (e.NewValue != null)
                   {
                       var vm = (sender as MainMenu).DataContext;
                   }
               })));

        private void grback_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }

        private void Down_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HandleMenusVar();
        }

        /// <summary>
        /// Sets FromMenu on the presenter's content model. The grid, Up and Down click handlers all
        /// call it before any panel change.
        /// </summary>
        private void HandleMenusVar()
        {
            var Current = (this.TpBehaviour.TransitionPresenter as TransitionPresenter).Content as UILogedMenuModel;

            Current.FromMenu = true;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {


        }

        private void ToolTip_ToolTipOpening(object sender, ToolTipEventArgs e)
        {

        }
        private void logGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void Up_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            HandleMenusVar();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Once ShowFourMenu finishes, the Up adorner follows the cached ShowAdorner setting.
        /// HideFourMenu_Completed below always clears it.
        /// </summary>
        private void ShowFourMenu_Completed(object sender, EventArgs e)
        {
            Controls.Attched.AdornerAttched.SetIsShowAdorner(Up, Service.StaticService.CacheService.Current.ShowAdorner);
        }

        private void Storyboard_Completed_1(object sender, EventArgs e)
        {


        }

        private void HideFourMenu_Completed(object sender, EventArgs e)
        {
            Controls.Attched.AdornerAttched.SetIsShowAdorner(Up, false);
        }

        private void grid_Loaded_1(object sender, RoutedEventArgs e)
        {
        }

        private void logGrid_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Shows this logo in every region except South Korea. KRLogo_Loaded below does the
        /// reverse, so exactly one of the two logos is visible.
        /// </summary>
        private void Logo_Loaded(object sender, RoutedEventArgs e)
        {
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                (sender as FrameworkElement).Visibility = Visibility.Collapsed;
            }
            else
            {
                (sender as FrameworkElement).Visibility = Visibility.Visible;
            }
        }
        private void KRLogo_Loaded(object sender, RoutedEventArgs e)
        {
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                (sender as FrameworkElement).Visibility = Visibility.Visible;
            }
            else
            {
                (sender as FrameworkElement).Visibility = Visibility.Collapsed;
            }
        }
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


        }

        /// <summary>
        /// The label and tooltip are set from the cached TranslateMode each time this TextBlock
        /// loads. exactmode selects the exact-translation strings, and any other mode selects the
        /// normal ones.
        /// </summary>
        private void TextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            if (Service.StaticService.CacheService.Current.TranslateMode == Service.StaticService.TranslateMode.exactmode)
            {
                (sender as TextBlock).Text = LanguageManager.Lang.StringLabel_ExactTranslateShort;
                (sender as TextBlock).ToolTip = LanguageManager.Lang.StringMenu_ExactMode;
            }
            else
            {
                (sender as TextBlock).Text = LanguageManager.Lang.StringLabel_NormalTranslateShort;
                (sender as TextBlock).ToolTip = LanguageManager.Lang.StringMenu_NormalMode;
            }
        }
    }
}
