/*
 * Drives a WPF login and floating-logo view whose state lives in the LoginViewModel taken from
 * DataContext on Loaded. The logo grid startlogogrid_Outer is dragged around the window. When a
 * drag finishes, TranslatePoint offsets to edge and anchor elements decide whether it animates
 * into an edge "corner" or snaps to a normal spot. Storyboard Completed handlers then update
 * IsCorner, MenuModel, hit-testing and the remembered resting point. Login_Loaded wires
 * MessageReceiver messages and two throttled Rx subscriptions that re-run the layout when expand
 * or hover flags change. Dropped files are checked and turned into a StartTranslate message. A
 * looping guide animation shuffles an arrow between containers until it is hidden.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.AnimationHelper;
using Client.Modules.Components.Views;
using Client.Modules.Components.ViewModels;
using Client.Modules.LoginV2.ViewModels;
using Client.Service.StaticService;
using Client.Common.Transition;
using Client.EntityModels.Enums;
using Core.ClientService.DataContract;
using Core.Model;
using Lib.Log;
using Microsoft.Expression.Interactivity.Layout;
using Prism.Interactivity.InteractionRequest;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Client.Common.Helprs;
using Microsoft.Expression.Shapes;
using Microsoft.Expression.Controls;
using System.Windows.Media;
using Client.MapModels;
using System.Reactive.Linq;
using Client.Controls.Themes;
using Client.Controls.Base;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Client.Controls.Extensions;

namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : UserControl
    {
        /// <summary>
        /// Read once in Login_Loaded; each corner handler refuses to tuck the logo against the edge
        /// that holds the taskbar and clears IsCorner instead. A taskbar moved later is not seen.
        /// </summary>
        TaskBarLocation TaskBarLocation;
        bool preDragged;
        bool fromCorner;
        bool fromDrag;

        public List<StyleToColor> Themes { get; set; }

        /// <summary>
        /// Assigned from DataContext in Login_Loaded and dereferenced by almost every handler, so
        /// events arriving before Loaded, or a DataContext that is not a LoginViewModel, end in a
        /// NullReferenceException.
        /// </summary>
        LoginViewModel ViewModel;
        /// <summary>
        /// Guide destination chosen by HandleFirstGuide when the logo first settles after login;
        /// CaculateMove sends the arrow and the demo file element to it.
        /// </summary>
        FrameworkElement target = null;
        /// <summary>
        /// Records which edge the latest corner handler picked, set just before the matching
        /// ToCorner animation starts.
        /// </summary>
        AnimationHelper.MoveDirection MoveDirection;
        /// <summary>
        /// MDX and MDY hold MDLogo's X/Y from the last time a normal-position storyboard completed;
        /// ToNormalLayOut and HandleExpandLang compare MDLogo against them to tell whether the logo
        /// has moved since it last settled.
        /// </summary>
        double MDX;
        double MDY;
        /// <summary>
        /// Rebuilt on each guide loop from GRLocation and GRFile children; the two lists are
        /// indexed in parallel, so Elements[i] is sent back to Containers[i] at the end of a loop.
        /// </summary>
        List<Grid> Containers;
        List<Grid> Elements;
        public Login()
        {
            InitializeComponent();
            // Setup waits for Loaded because it needs the DataContext and the hosting Window, and
            // Window.GetWindow finds the window only once the control is in a window's tree.
            Loaded += Login_Loaded;
        }
        /// <summary>
        /// Starts true and is consumed (set false) by HandleToggleMenuClick; HandledOverOnMenu sets
        /// it true again when the pointer leaves the menu outside the corner state, so the first
        /// click after that follows IsShowMenu and later clicks can only close the toggle menu.
        /// </summary>
        bool fromOverChanged = true;
        void Login_Loaded(object sender, RoutedEventArgs e)
        {
            // In the China region the top border element topbr is collapsed.
            if (CountryBase.CountryRegion == CountryRegion.China)
            {
                topbr.Visibility = Visibility.Collapsed;
            }
            TaskBarLocation = TaskBarHelper.GetTaskBarLocation();
            ViewModel = DataContext as LoginViewModel;
            MessageReceiver.MessageReceive(ViewModel, "HandleFirstGuide", d =>
            {
            });

            // Keeps only changes to the two expand flags and snapshots both as a tuple. Throttle
            // lets only the last change of a 0.2 s burst through, and DistinctUntilChanged drops a
            // tuple equal to the previous one. Throttle emits on a timer thread, so ObserveOn
            // returns to the dispatcher before HandleExpandLang touches elements. Example: Left
            // true then Right true 0.1 s later yields one call with (true, true).
            Observable.FromEventPattern<PropertyChangedEventArgs>(ViewModel, "PropertyChanged")
                .Where(d => d.EventArgs.PropertyName == "IsExpandRight" || d.EventArgs.PropertyName == "IsExpandLeft")
                .Select(_ => (ViewModel.IsExpandRight, ViewModel.IsExpandLeft))
                .Throttle(TimeSpan.FromSeconds(0.2))
                .DistinctUntilChanged()
                .ObserveOn(Application.Current.Dispatcher)
                .Subscribe(t =>
                {
                    // Right is tested before Left inside HandleExpandLang, so with both flags set
                    // only the right-hand nudge can run.
                    HandleExpandLang(t);
                });

            // Same pipeline for hover over the menu with a 0.3 s window, so a brief pass of the
            // pointer that returns to its earlier value within the window produces no call.
            Observable.FromEventPattern<PropertyChangedEventArgs>(ViewModel, "PropertyChanged")
               .Where(d => d.EventArgs.PropertyName == "IsOverOnMenu")
               .Select(_ => ViewModel.IsOverOnMenu)
               .Throttle(TimeSpan.FromSeconds(0.3))
               .DistinctUntilChanged()
               .ObserveOn(Application.Current.Dispatcher)
               .Subscribe(t =>
               {
                   HandledOverOnMenu(t);
               });

            // HandleAniEnable sends HandleRepeatAni after switching animation timing, so the
            // endlessly repeating storyboards restart with the new timing.
            MessageReceiver.MessageReceive(ViewModel, "HandleRepeatAni", d =>
            {
                AnimationHelper.HandleForeverStoryBoard(this);
            });

            // Acts only while the app is in the FloatWindow view process. At most one
            // MemoriesAndFiles window is kept: an existing one is restored if minimized, otherwise
            // the user is told it is already open. A new one is opened centered and shown in the
            // taskbar.
            MessageReceiver.MessageReceive(ViewModel, "ShowMemoriesAndFiles", Arg =>
            {
                if (CacheService.Current.ViewProcess == CurrentViewProcess.FloatWindow)
                {
                    if (Application.Current.Windows.Cast<Window>().Any(Win => Win.GetType() == typeof(MemoriesAndFiles)))
                    {
                        var frm = Application.Current.Windows.Cast<Window>().First(Win => Win.GetType() == typeof(MemoriesAndFiles));
                        if (frm.WindowState == WindowState.Minimized)
                        {
                            frm.WindowState = WindowState.Normal;
                        }
                        else
                        {
                            MessageBase.Info(LanguageManager.Lang.StringMsg_MainWindowIsOpen);
                        }
                    }
                    else
                    {
                        // Arg must read "True" or "False" in any letter case; any other text makes
                        // bool.Parse throw a FormatException before the window is created.
                        CacheService.Current.IsShowWithMemory = bool.Parse(Arg.ToString());
                        MemoriesAndFiles memoriesAndFiles = new MemoriesAndFiles();
                        memoriesAndFiles.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                        memoriesAndFiles.ShowInTaskbar = true;
                        memoriesAndFiles.Show();
                    }
                }
            });

            MessageReceiver.MessageReceive(ViewModel, "UpdateToggleMenu", Arg =>
            {
                ViewModel.IsToggleMenu = !ViewModel.IsToggleMenu;
            });

            MessageReceiver.MessageReceive(ViewModel, "Restart", Arg =>
            {
                // The first ToList snapshots Application.Current.Windows, so closing windows in
                // ForEach does not alter the collection being walked. Only DefaultWindow popups
                // other than the main window are closed, then Restart resets the login view.
                Application.Current.Windows.Cast<Window>().ToList()
                   .Where(window => !ReferenceEquals(window, Application.Current.MainWindow)).ToList()
                   .Where(T => T is Prism.Interactivity.DefaultPopupWindows.DefaultWindow)
                   .ToList().ForEach(W =>
                   {
                       W.Close();
                   });
                Restart();
            });

            MessageReceiver.MessageReceive(ViewModel, "ShowOrHideFloatWindow", Arg =>
            {
                // Same bool.Parse rule as above: false hides the hosting window, true shows it
                // again.
                if (!bool.Parse(Arg.ToString()))
                {
                    Window.GetWindow(this).Hide();
                }
                else
                {
                    Window.GetWindow(this).Show();
                }
            });

            MessageReceiver.MessageReceive(ViewModel, "Updating", Arg =>
            {
                Window.GetWindow(this).Hide();
            });

            MessageReceiver.MessageReceive(ViewModel, "ShowOrHideSmallNotify", s =>
            {
            });
            // Closing is cancelled whenever CanExitAction returns true, so the view model decides
            // whether the window may close; this line needs the control to sit in a Window at load
            // time.
            Window.GetWindow(this).Closing += Login_Closing;
            Lib.Log.Log.Info($"Has Server End!");

            MessageReceiver.MessageReceive(ViewModel, "ToHandleTrans", Arg => { });
        }
        /// <summary>
        /// Broadcasts ShowOrHideSmallNotify with false through MessageBase.
        /// </summary>
        public void CloseNotify()
        {
            MessageBase.NotifyObject("ShowOrHideSmallNotify", false);
        }
        /// <summary>
        /// Receives the throttled IsOverOnMenu value. On entry, a logo in the corner gets the
        /// logged-in menu model, or the translation model while translating, and ToNormalLayOut
        /// brings it out of the corner. On leave outside the corner, fromOverChanged is re-armed.
        /// </summary>
        private void HandledOverOnMenu(bool t)
        {
            if (t)
            {
                if (ViewModel.IsCorner)
                {
                    if (!ViewModel.IsTranslating)
                    {
                        ViewModel.MenuModel = new UILogedMenuModel();
                    }
                    else
                    {
                        ViewModel.MenuModel = new UITransModel();
                    }
                }
                // Called on every hover entry, but ToNormalLayOut animates only if the logo moved
                // since it last settled or is still in the corner.
                ToNormalLayOut();
            }
            else
            {
                if (!ViewModel.IsCorner)
                {
                    fromOverChanged = true;
                }
            }
        }

        /// <summary>
        /// If the logo has not moved and is in the corner, the full layout pass runs. Otherwise an
        /// expanded side list can push the logo away from that edge. Example right: offset to
        /// rightline p.X = -300 is inside (-459, -240], so ToNormalRight2 runs. Example left: p.X =
        /// 100 is inside [0, 219), so ToNormalLeft2 runs.
        /// </summary>
        private void HandleExpandLang((bool Right, bool Left) t)
        {
            if (MDX == MDLogo.X && MDY == MDLogo.Y && ViewModel.IsCorner)
            {
                HandleLayout();
            }
            else
            {
                if (t.Right)
                {
                    Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), rightline);
                    if (p.X <= -240 && p.X > -459)
                    {
                      // The 0.1 s delay lets the expand animation begin before the logo is
                      // measured again inside ToNormalRight2.
                      PrismAsyncHelper.DelayAction(() => { ToNormalRight2(); }, 0.1);
                       
                    }
                }
                else if (t.Left)
                {
                    Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), leftline);
                    if (p.X < 219 && p.X >= 0)
                    {
                       PrismAsyncHelper.DelayAction(() => { ToNormalLeft2(); }, 0.1);
                    }
                }
            }
        }
        /// <summary>
        /// Setting e.Cancel to true keeps the window open.
        /// </summary>
        void Login_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = ViewModel.CanExitAction();
        }

        /// <summary>
        /// Keeps MDLogo centred over loginGrid while the login grid is dragged: left edge plus half
        /// the width difference plus the translate offset. Example: MDLogin.X 100, grid 400 wide,
        /// logo 140 wide, translate.X 0 gives 100 + 130 = 230. Restart and Restart_Completed use
        /// the same formula.
        /// </summary>
        void MDLogin_Dragging(object sender, MouseEventArgs e)
        {
            MDLogo.X = MDLogin.X + (loginGrid.ActualWidth - startlogogrid_Outer.ActualWidth) / 2 + translate.X;
            MDLogo.Y = MDLogin.Y + (loginGrid.ActualHeight - startlogogrid_Outer.ActualHeight) / 2 + translate.Y;
        }

        /// <summary>
        /// IsMenuDragging stays false until the first Dragging event, so a press and release
        /// without movement counts as a click in DragFinished.
        /// </summary>
        private void MDLogo_DragBegun(object sender, MouseEventArgs e)
        {
            ViewModel.IsMenuDragging = false;
            ViewModel.IsMenuDragStart = true;
        }
        /// <summary>
        /// Raised for each movement step. Dragging out of the corner swaps the corner model for the
        /// logged-in menu and clears IsCorner. Because IsCorner is then false, the swap and the
        /// layout call happen once per drag.
        /// </summary>
        private void MDLogo_Dragging(object sender, MouseEventArgs e)
        {
            ViewModel.IsMenuDragging = true;
            preDragged = true;
            if (ViewModel.IsCorner)
            {
                fromDrag = true;
            }
            if (ViewModel.IsCorner && ViewModel.MenuModel is Client.Controls.Base.UICornerModel)
            {
                ViewModel.MenuModel = new Client.Controls.Base.UILogedMenuModel();
                ViewModel.IsCorner = false;
                ToNormalLayOut();
            }
        }

        /// <summary>
        /// The first three calls depend on IsMenuDragging from this gesture: HandleCornerToNormal
        /// acts only on a click, and the other two close or toggle menus accordingly. Edge checks
        /// follow. A left offset that rounds to exactly -70 means the logo rests against the left
        /// line; anything else goes to the remaining edges. IsMenuDragging is not reset here but at
        /// the next DragBegun.
        /// </summary>
        private void MDLogo_DragFinished(object sender, MouseEventArgs e)
        {

            HandleCornerToNormal();
            HandleHasFile();
            HandleToggleMenuClick();
            if (Math.Round(startlogogrid_Outer.TranslatePoint(new Point(0, 0), leftline).X) == -70)
            {
                HandleLeftCorner();
            }
            else
            {
                HandleOtherCorner();
            }
            ViewModel.IsMenuDragStart = false;
        }

        /// <summary>
        /// Right edge is a rounded offset of -170 to rightline and top edge is -70 to topline;
        /// every other position goes to the bottom check, which itself requires -170 to bottomline.
        /// </summary>
        private void HandleOtherCorner()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), rightline);
            if (Math.Round(p.X) == -170)
            {
                HandleRightCorner();
            }
            else if (Math.Round(startlogogrid_Outer.TranslatePoint(new Point(0, 0), topline).Y) == -70)
            {
                HandleTopCorner();
            }
            else
            {
                HandleBottomCorner();
            }
        }

        /// <summary>
        /// If the offset is not -170 nothing happens and the logo stays where it was dropped.
        /// Example: a bottom taskbar with the logo on the bottom line clears IsCorner instead of
        /// animating.
        /// </summary>
        private void HandleBottomCorner()
        {
            if (Math.Round(startlogogrid_Outer.TranslatePoint(new Point(0, 0), bottomline).Y) == -170)
            {
                if (TaskBarLocation != TaskBarLocation.BOTTOM)
                {
                    MoveDirection = AnimationHelper.MoveDirection.Down;
                    ToCornerDown();
                }
                else
                {
                    ViewModel.IsCorner = false;
                }
            }
        }

        /// <summary>
        /// Same taskbar rule as the other edges: the corner animation runs only when the taskbar is
        /// not on top.
        /// </summary>
        private void HandleTopCorner()
        {
            if (TaskBarLocation != TaskBarLocation.TOP)
            {
                MoveDirection = AnimationHelper.MoveDirection.Up;
                ToCornerUp();
            }
            else
            {
                ViewModel.IsCorner = false;
            }
        }

        /// <summary>
        /// Same rule for the right edge.
        /// </summary>
        private void HandleRightCorner()
        {
            if (TaskBarLocation != TaskBarLocation.RIGHT)
            {
                MoveDirection = AnimationHelper.MoveDirection.Right;
                ToCornerRight();
            }
            else
            {
                ViewModel.IsCorner = false;
            }
        }

        /// <summary>
        /// Same rule for the left edge.
        /// </summary>
        private void HandleLeftCorner()
        {
            if (TaskBarLocation != TaskBarLocation.LEFT)
            {
                MoveDirection = AnimationHelper.MoveDirection.Left;
                ToCornerLeft();
            }
            else
            {
                ViewModel.IsCorner = false;
            }
        }

        /// <summary>
        /// A drag always closes the toggle menu. For a click while fromOverChanged is set, the
        /// toggle menu opens exactly when the main menu is not shown, and the flag is consumed.
        /// Later clicks only close an open toggle menu and never open it.
        /// </summary>
        public void HandleToggleMenuClick()
        {
            if (fromOverChanged)
            {
                if (ViewModel.IsMenuDragging)
                {
                    ViewModel.IsToggleMenu = false;
                }
                else
                {
                    ViewModel.IsToggleMenu = !ViewModel.IsShowMenu;
                    if (ViewModel.IsToggleMenu)
                    {
                        Console.WriteLine("ABC!");
                    }
                }
                fromOverChanged = false;
            }
            else
            {
                if (ViewModel.IsMenuDragging)
                {
                    ViewModel.IsToggleMenu = false;
                }
                else
                {
                    if (ViewModel.IsToggleMenu)
                    {
                        ViewModel.IsToggleMenu = !ViewModel.IsToggleMenu;
                    }
                    else
                    {
                        Console.WriteLine("EFG!");
                    }
                }
            }
        }


        /// <summary>
        /// Runs only for a click with a pending file and no language list expanded. When the
        /// transition content is a UILogedMenuModel whose FromMenu is false, the file flag is
        /// cleared. FromMenu is reset on every such click, so a menu-originated flag protects only
        /// one click.
        /// </summary>
        private void HandleHasFile()
        {
            if (!ViewModel.IsMenuDragging)
            {
                if (ViewModel.IsHasFile && !ViewModel.IsExpandLeft && !ViewModel.IsExpandRight)
                {
                    if (outerLogoTp.Content is UILogedMenuModel uIFireLogoModel)
                    {
                        if (!uIFireLogoModel.FromMenu)
                        {
                            ViewModel.IsHasFile = false;
                        }
                        uIFireLogoModel.FromMenu = false;
                    }
                }
            }
        }

        /// <summary>
        /// A click on the logo while it shows the corner model restores the logged-in menu, clears
        /// IsCorner and lays the logo out again.
        /// </summary>
        private void HandleCornerToNormal()
        {
            if (ViewModel.IsCorner && ViewModel.MenuModel is Client.Controls.Base.UICornerModel && !ViewModel.IsMenuDragging)
            {
                ViewModel.MenuModel = new UILogedMenuModel();
                ViewModel.IsCorner = false;
                ToNormalLayOut();
            }
        }

        #region 角落位置
        public void ToCorner()
        {
        }
        /// <summary>
        /// Moves the logo half its width minus 70 toward the left edge. Example: 240 wide gives 50.
        /// The duration comes from KeyTimeD2, and Tocorner_Completed installs the corner model when
        /// it ends. Direction is set at once, even when no storyboard is produced.
        /// </summary>
        public void ToCornerLeft()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), leftline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, startlogogrid_Outer.ActualWidth / 2 - 70, AnimationHelper.MoveDirection.Left, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += Tocorner_Completed;
                sb.Begin(startlogogrid_Outer);
            }
            ViewModel.Direction = RotateDirection.RIGHT;
        }
        /// <summary>
        /// Same distance toward the right edge; the rotation direction becomes LEFT.
        /// </summary>
        public void ToCornerRight()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), rightline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, startlogogrid_Outer.ActualWidth / 2 - 70, AnimationHelper.MoveDirection.Right, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += Tocorner_Completed;
                sb.Begin(startlogogrid_Outer);

               
            }
            ViewModel.Direction = RotateDirection.LEFT;
        }
        /// <summary>
        /// Same distance upward with rotation NONE.
        /// </summary>
        public void ToCornerUp()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), topline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, startlogogrid_Outer.ActualWidth / 2 - 70, AnimationHelper.MoveDirection.Up, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += Tocorner_Completed;
                sb.Begin(startlogogrid_Outer);

               
            }
            ViewModel.Direction = RotateDirection.NONE;
        }
        /// <summary>
        /// Same distance downward with rotation DOWN.
        /// </summary>
        public void ToCornerDown()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bottomline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, startlogogrid_Outer.ActualWidth / 2 - 70, AnimationHelper.MoveDirection.Down, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += Tocorner_Completed;
                sb.Begin(startlogogrid_Outer);

              
            }
            ViewModel.Direction = RotateDirection.DOWN;
        }
        #endregion
        #region 常规位置
        /// <summary>
        /// Animates the logo to the bigTL anchor. Duration is 0 when TimeSpanManager reports zero
        /// timing, otherwise the given seconds. ToNormal_Completed records the new resting point.
        /// </summary>
        public void ToTopLeft(double time = 0.2)
        {
            var sb = AnimationHelper.CaculatePathAni(startlogogrid_Outer, bigTL, AnimationHelper.LocationType.TopLeft, TimeSpanManager.TimeManger.IsZero ? 0 : time);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Same as ToTopLeft with the bigBL anchor.
        /// </summary>
        public void ToBottomLeft(double time = 0.2)
        {
            var sb = AnimationHelper.CaculatePathAni(startlogogrid_Outer, bigBL, AnimationHelper.LocationType.BottomLeft, TimeSpanManager.TimeManger.IsZero ? 0 : time);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Same as ToTopLeft with the bigTR anchor.
        /// </summary>
        public void ToTopRight(double time = 0.2)
        {
            var sb = AnimationHelper.CaculatePathAni(startlogogrid_Outer, bigTR, AnimationHelper.LocationType.TopRight, TimeSpanManager.TimeManger.IsZero ? 0 : time);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Same as ToTopLeft with the bigBR anchor.
        /// </summary>
        public void ToBottomRight(double time = 0.2)
        {
            var sb = AnimationHelper.CaculatePathAni(startlogogrid_Outer, bigBR, AnimationHelper.LocationType.BottomRight, TimeSpanManager.TimeManger.IsZero ? 0 : time);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Uses the logo's current X offset to leftline as the move distance in the Left direction.
        /// </summary>
        public void ToNormalLeft()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), leftline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, p.X, AnimationHelper.MoveDirection.Left, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);

            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Animates to the Center element; used when the user's configured location is CENTER.
        /// </summary>
        public void ToCenter(double time = 0.2)
        {
            var sb = AnimationHelper.CaculatePathAni(startlogogrid_Outer, Center, AnimationHelper.LocationType.Center, TimeSpanManager.TimeManger.IsZero ? 0 : time);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Returns the storyboard unstarted and without handlers so Restart can attach its own
        /// Completed handlers before beginning it.
        /// </summary>
        public Storyboard ToLoginLocation(double time = 0.2)
        {
            var sb = AnimationHelper.CaculatePathAni(startlogogrid_Outer, logolocation, AnimationHelper.LocationType.Center, TimeSpanManager.TimeManger.IsZero ? 0 : time);
            return sb;
        }
        public void ToLoginCenter(double time = 0.2)
        {
            AnimationHelper.CaculatePathAni(loginGrid, loginLocationGrid, AnimationHelper.LocationType.Center, TimeSpanManager.TimeManger.IsZero ? 0 : time);
        }
        /// <summary>
        /// Distance is the left offset minus 220; HandleExpandLang calls it when an expanded left
        /// list would overlap the logo. Example: p.X 100 gives -120.
        /// </summary>
        public void ToNormalLeft2()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), leftline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, p.X - 220, AnimationHelper.MoveDirection.Left, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);

            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Distance is the negated sum of the rightline offset and the logo width. Example: p.X
        /// -200 and width 140 give 60.
        /// </summary>
        public void ToNormalRight()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), rightline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, -(p.X + startlogogrid_Outer.ActualWidth), AnimationHelper.MoveDirection.Right, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Distance is -(p.X + 459), matching the upper bound HandleExpandLang tests. Example: p.X
        /// -300 gives -159.
        /// </summary>
        public void ToNormalRight2()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), rightline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, -(p.X + 389 + 70), AnimationHelper.MoveDirection.Right, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Uses the Y offset to topline as the distance in the Up direction.
        /// </summary>
        public void ToNormalUp()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), topline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, p.Y, AnimationHelper.MoveDirection.Up, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        /// <summary>
        /// Distance is the negated sum of the bottomline Y offset and the logo height. Example: p.Y
        /// -200 and height 140 give 60.
        /// </summary>
        public void ToNormalDown()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bottomline);
            var sb = AnimationHelper.CaculatePathAniPoint(startlogogrid_Outer, -(p.Y + startlogogrid_Outer.ActualHeight), AnimationHelper.MoveDirection.Down, TimeSpanManager.TimeManger.Unit.KeyTimeD2.TimeSpan.TotalSeconds);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                sb.Begin(startlogogrid_Outer);
            }
        }
        #endregion

        /// <summary>
        /// The new corner model copies the translation flag and percentage so the corner view keeps
        /// showing progress.
        /// </summary>
        void Tocorner_Completed(object sender, EventArgs e)
        {
            ViewModel.MenuModel = new UICornerModel() { IsTranslating = ViewModel.IsTranslating, TranslatePercent = ViewModel.TranslatePercent };
            ViewModel.IsCorner = true;
        }

        /// <summary>
        /// During the Login process the login inputs take clicks and the logo does not. After
        /// login, a pending guide keeps the logo inert, starts the guide and clears IsShowGuide so
        /// it runs once; otherwise the logo becomes clickable.
        /// </summary>
        void ToNormal_Completed(object sender, EventArgs e)
        {
            if (CacheService.Current.ViewProcess == CurrentViewProcess.Login)
            {
                loginGrid.IsHitTestVisible = true;
                startlogogrid_Outer.IsHitTestVisible = false;
            }
            else
            {
                if (ViewModel.IsShowGuide)
                {
                    startlogogrid_Outer.IsHitTestVisible = false;

                    ShowGuideDemoRepeat();
                    ViewModel.IsShowGuide = false;
                }
                else
                    startlogogrid_Outer.IsHitTestVisible = true;
            }



            // Every normal-position storyboard ends here, so IsCorner is cleared, MDX and MDY take
            // the resting point, and UpdateLocation publishes the logo's screen rectangle.
            ViewModel.IsCorner = false;
            fromCorner = true;
            MDX = MDLogo.X;
            MDY = MDLogo.Y;
            UpdateLocation();
        }

        /// <summary>
        /// The local target shadows the field. The Word grid's arrow and polygon scale in, then
        /// Word flies to the chosen anchor inside demoGrid2, and Sb_Completed starts the callout
        /// storyboard.
        /// </summary>
        void ShowDemoGuide_Completed(object sender, EventArgs e)
        {
            var target = HandleFirstGuide();
            var desired = HandleShowDemoGuide(Word, new Action(() =>
            {
                var sb = AnimationHelper.GetToTargetElementPath(Word, target, demoGrid2);
                sb.Completed += Sb_Completed;
                sb.Begin(Word);
            }));
            desired.Begin();
        }

        public void ShowMenuAction()
        {
        }

        /// <summary>
        /// The &amp;&amp; chain stops at the first handler that starts an animation, trying left,
        /// right, up, then down.
        /// </summary>
        private void HandleNoCornerToDisplayAll()
        {
            if (!HandleLeft() && !HandleRight() && !HandleUp())
            {
                HandleDown();
            }
        }
        /// <summary>
        /// If MDLogo still equals the last settled point, the layout runs only in the corner state.
        /// Any movement since settling always triggers it.
        /// </summary>
        private void ToNormalLayOut()
        {
            if (MDX == MDLogo.X && MDY == MDLogo.Y)
            {
                if (ViewModel.IsCorner)
                {
                    HandleLayout();
                }
            }
            else HandleLayout();
        }

        /// <summary>
        /// Left is tried first, then right, up and down through HandleOtherDirectionFormLeft.
        /// </summary>
        private void HandleLayout()
        {
            if (!HandleLeft())
            {
                HandleOtherDirectionFormLeft();
            }
        }

        /// <summary>
        /// Fallback order left, right, then up.
        /// </summary>
        private void HandleOtherDirectionFormDown()
        {
            if (!HandleLeft() && !HandleRight())
            {
                HandleUp();
            }
        }

        /// <summary>
        /// Fallback order left, right, then down.
        /// </summary>
        private void HandleOtherDirectionFormTop()
        {
            if (!HandleLeft() && !HandleRight())
            {
                HandleDown();
            }
        }
        /// <summary>
        /// Fallback order left, up, then down.
        /// </summary>
        private void HandleOtherDirectionFromRight()
        {
            if (!HandleLeft() && !HandleUp())
            {
                HandleDown();
            }
        }

        /// <summary>
        /// Fallback order right, up, then down; it returns without animating when all four checks
        /// fail.
        /// </summary>
        private void HandleOtherDirectionFormLeft()
        {
            if (!HandleRight() && !HandleUp())
            {
                HandleDown();
            }
        }

        /// <summary>
        /// Acts only when the X offset to leftline lies in [-70, 0]. A Y offset in [-70, 0] goes to
        /// the top-left anchor, and any other Y snaps against the left line through ToNormalLeft.
        /// </summary>
        private void ToDisplay240pxSizeFunc()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), leftline);
            if (p.X <= 0 && p.X >= -70)
            {

                if (p.Y >= -70 && p.Y <= 0)
                {
                    ToTopLeft();
                }
                else if (p.Y <= 70 && p.Y >= 0)
                {
                    ToNormalLeft();
                }
                else
                {
                    ToNormalLeft();
                }
            }
        }

        /// <summary>
        /// Offsets are measured from the top-right and bottom-right anchors. Rounded X of exactly
        /// 120 picks top-right for Y in [-70, 0), bottom-right for a bottom Y in (0, 70], else the
        /// right line. X in (0, 70) picks bottom-right or the right line for positive Y, top-right
        /// for Y in (-70, 0), and returns false otherwise. Example: (120, -30) gives ToTopRight.
        /// True means an animation was started.
        /// </summary>
        private bool HandleRight()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bigTR);
            Point p1 = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bigBR);
            if (Math.Round(p.X) == 120)
            {

                if (Math.Round(p.Y) >= -70 && Math.Round(p.Y) < 0)
                {
                    ToTopRight();
                    return true;
                }
                else if (Math.Round(p1.Y) <= 70 && Math.Round(p1.Y) > 0)
                {
                    ToBottomRight();
                    return true;
                }
                else
                {
                    ToNormalRight();
                    return true;
                }
            }
            else if (Math.Round(p.X) > 0 && Math.Round(p.X) < 70)
            {
                if (Math.Round(p.Y) > 0)
                {
                    if (Math.Round(p1.Y) > 0 && Math.Round(p1.Y) < 70)
                    {
                        ToBottomRight();
                        return true;
                    }
                    else
                    {
                        ToNormalRight();
                        return true;
                    }
                }
                else if (Math.Round(p.Y) < 0 && Math.Round(p.Y) > -70)
                {
                    ToTopRight();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of HandleRight using the left anchors: an exact X of -120, or X in [-70, 0), with
        /// the same Y bands. Y exactly 0 in the near band snaps to the left line or bottom-left.
        /// </summary>
        private bool HandleLeft()
        {
            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bigTL);
            Point p1 = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bigBL);
            if (Math.Round(p.X) == -120)
            {
                if (Math.Round(p.Y) >= -70 && Math.Round(p.Y) < 0)
                {
                    ToTopLeft();
                    return true;
                }
                else if (Math.Round(p1.Y) <= 70 && Math.Round(p1.Y) > 0)
                {
                    ToBottomLeft();
                    return true;
                }
                else
                {
                    ToNormalLeft();
                    return true;
                }
            }
            else if (Math.Round(p.X) < 0 && Math.Round(p.X) >= -70)
            {
                if (Math.Round(p.Y) >= 0)
                {
                    if (Math.Round(p1.Y) > 0 && Math.Round(p1.Y) <= 70)
                    {
                        ToBottomLeft();
                        return true;
                    }
                    else
                    {
                        ToNormalLeft();
                        return true;
                    }
                }
                else if (Math.Round(p.Y) < 0 && Math.Round(p.Y) >= -70)
                {
                    ToTopLeft();
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// A rounded topline Y of -120 prefers top-right when the bigTR X offset is in (0, 70],
        /// then top-left when the bigTL X is in that range, else the top line. Y in [-70, 0) goes
        /// straight to the top line. These X tests use unrounded values.
        /// </summary>
        private bool HandleUp()
        {

            Point p = startlogogrid_Outer.TranslatePoint(new Point(0, 0), topline);
            if (Math.Round(p.Y) == -120)
            {
                Point p2 = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bigTR);
                if (p2.X > 0 && p2.X <= 70)
                {
                    ToTopRight();
                    return true;
                }
                else
                {
                    Point p3 = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bigTL);
                    if (p3.X > 0 && p3.X <= 70)
                    {
                        ToTopLeft();
                        return true;
                    }
                }
                ToNormalUp();
                return true;
            }
            else if (p.Y >= -70 && Math.Round(p.Y) < 0)
            {
                ToNormalUp();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts a bottomline Y offset that rounds to -170 or lies strictly between -240 and
        /// -170. Example: -200 gives ToNormalDown, while -250 returns false.
        /// </summary>
        private bool HandleDown()
        {
            Point p2 = startlogogrid_Outer.TranslatePoint(new Point(0, 0), bottomline);
            if (Math.Round(p2.Y) == -170)
            {
                ToNormalDown();
                return true;
            }
            else if (p2.Y > -240 && p2.Y < -170)
            {
                ToNormalDown();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Half a second after the logo transition, and only before login is recorded, the logo
        /// moves to the user's configured location with the KeyTimeD5 duration. The guide target is
        /// picked and IsLogin is set so later transitions skip this. The language border check
        /// below runs immediately, not after the delay.
        /// </summary>
        private void outerLogoTp_TransitionEnd(object sender, RoutedEventArgs e)
        {
            PrismAsyncHelper.DelayAction(() =>
            {
                if (!ViewModel.IsLogin)
                {
                    if (ViewModel.UserConfig.Location == LocationEnum.CENTER)
                    {
                        ToCenter(TimeSpanManager.TimeManger.Unit.KeyTimeD5.TimeSpan.TotalSeconds);
                    }
                    else if (ViewModel.UserConfig.Location == LocationEnum.TOPLEFT)
                    {
                        ToTopLeft(TimeSpanManager.TimeManger.Unit.KeyTimeD5.TimeSpan.TotalSeconds);
                    }
                    else if (ViewModel.UserConfig.Location == LocationEnum.TOPRIGHT)
                    {
                        ToTopRight(TimeSpanManager.TimeManger.Unit.KeyTimeD5.TimeSpan.TotalSeconds);
                    }
                    else if (ViewModel.UserConfig.Location == LocationEnum.BOTTOMLEFT)
                    {
                        ToBottomLeft(TimeSpanManager.TimeManger.Unit.KeyTimeD5.TimeSpan.TotalSeconds);
                    }
                    else if (ViewModel.UserConfig.Location == LocationEnum.BOTTOMRIGHT)
                    {
                        ToBottomRight(TimeSpanManager.TimeManger.Unit.KeyTimeD5.TimeSpan.TotalSeconds);
                    }
                    target = HandleFirstGuide();
                    ViewModel.IsLogin = true;
                }
            }, 0.5);
            if (leftBR.Visibility == Visibility.Collapsed)
            {
                leftBR.Visibility = rightBR.Visibility = Visibility.Visible;
            }

        }
        void Button_Click_1(object sender, RoutedEventArgs e)
        {
            ViewModel.Test();
        }

        /// <summary>
        /// Warns if a translation is running, asks other parts to stop it, and re-centres the login
        /// grid. In zero-timing mode the logo position is recomputed inside the 0.1 s delay because
        /// Restart_Completed is not attached then; otherwise that handler does it and the reset
        /// waits 0.5 s.
        /// </summary>
        void Restart()
        {
            if (ViewModel.IsTranslating)
            {
                MessageBase.Info(LanguageManager.Lang.StringMsg_BackTransting);
            }
            MessageBase.Notify("RestartToStopTranslate", "");
            RestMDLogin();
            if (TimeSpanManager.TimeManger.IsZero)
            {
                PrismAsyncHelper.DelayAction(() =>
                {
                    MDLogo.X = MDLogin.X + (loginGrid.ActualWidth - startlogogrid_Outer.ActualWidth) / 2 + translate.X;
                    MDLogo.Y = MDLogin.Y + (loginGrid.ActualHeight - startlogogrid_Outer.ActualHeight) / 2 + translate.Y;
                    ClearVars();
                    NewLoginUI();
                }, 0.1);
            }
            else
            {
                PrismAsyncHelper.DelayAction(() =>
                {
                    ClearVars();
                    NewLoginUI();
                }, 0.5);

            }
            // RestMDLogin has already set the Login view process, so ToNormal_Completed on this
            // storyboard re-enables the login inputs.
            var sb = ToLoginLocation(0.5);
            if (sb != null)
            {
                sb.Completed += ToNormal_Completed;
                if (!TimeSpanManager.TimeManger.IsZero)
                {
                    sb.Completed += Restart_Completed;
                }
                sb.Begin(startlogogrid_Outer);
            }
            startlogogrid_Outer.IsHitTestVisible = true;
        }

        /// <summary>
        /// Replaces the menu, start logo, input, left and top models with fresh instances; any
        /// region other than English gets the UIFireSGLogoModel logo.
        /// </summary>
        private void NewLoginUI()
        {
            ViewModel.MenuModel = new UINoneModel();
            if (CountryBase.CountryRegion != CountryRegion.English)
            {
                ViewModel.StartLogoModel = new UIFireSGLogoModel();
            }
            else
            {
                ViewModel.StartLogoModel = new UIFireLogoModel();
            }

            ViewModel.LoginInputModel = new LoginInputUIModel();
            ViewModel.LeftGridModel = new UILeftGridModel();
            ViewModel.TopGridModel = new UITopGridModel();
        }

        /// <summary>
        /// Resets file and command flags and returns the cached view process to Login, ready for
        /// the next login.
        /// </summary>
        private void ClearVars()
        {
            ViewModel.IsHasFile = false;
            ViewModel.ToPreLogin = false;
            ViewModel.canRightEndCommand = false;
            ViewModel.canLeftEndCommand = true;
            CacheService.Current.ViewProcess = CurrentViewProcess.Login;
        }

        /// <summary>
        /// Runs after the return animation so MDLogo is computed from the login grid's final
        /// position; same formula as MDLogin_Dragging.
        /// </summary>
        void Restart_Completed(object sender, EventArgs e)
        {
            MDLogo.X = MDLogin.X + (loginGrid.ActualWidth - startlogogrid_Outer.ActualWidth) / 2 + translate.X;
            MDLogo.Y = MDLogin.Y + (loginGrid.ActualHeight - startlogogrid_Outer.ActualHeight) / 2 + translate.Y;
        }

        /// <summary>
        /// Stores the logo's screen top-left and size in the static AnimationHelper.rec, which all
        /// users of AnimationHelper share.
        /// </summary>
        private void UpdateLocation()
        {
            var p = startlogogrid_Outer.PointToScreen(new Point(0, 0));
            AnimationHelper.rec = new AnimationHelper.PointCls() { X = p.X, Y = p.Y, W = startlogogrid_Outer.ActualWidth, H = startlogogrid_Outer.ActualHeight };
        }

        /// <summary>
        /// Stores the zero-timing flag both in CacheService and in TimeSpanManager, then loads the
        /// GenericV2 resource dictionary and points its TimeSpanManager unit at Normal.xaml.
        /// </summary>
        void ChangeTimeSpan(bool isZero)
        {
            CacheService.Current.IsZero = isZero;
            TimeSpanManager.TimeManger.IsZero = isZero;
            ResourceDictionary rd = Application.LoadComponent(new Uri("/Client.Controls;component/Themes/GenericV2.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
            TimeSpanManager timeSpanManager = rd["TimeSpanManager"] as TimeSpanManager;
            timeSpanManager.Unit.Source = new Uri("/Client.Controls;component/Themes/TimeSpanManager/Normal.xaml", UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Passes the clicked language item's DataContext to the left-language command; a sender
        /// that is not a FrameworkElement makes the cast null and the access throws.
        /// </summary>
        private void br_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ChangeLeftLangCommand.Execute((sender as FrameworkElement).DataContext);
        }

        /// <summary>
        /// Same as the left handler, for the right-language command.
        /// </summary>
        private void br_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ChangeRightLangCommand.Execute((sender as FrameworkElement).DataContext);
        }

        /// <summary>
        /// Only the exact lowercase text "true" counts as entering the menu. For anything else,
        /// hover stays true while the mouse is over either language border, so moving from the menu
        /// onto a language list does not collapse it.
        /// </summary>
        public void HandleIsOverOnMenu(object isOverMenu)
        {
            if (isOverMenu.ToString() == "true")
            {
                ViewModel.IsOverOnMenu = true;
            }
            else
            {
                if (leftBR.IsMouseIn() || rightBR.IsMouseIn())
                {
                    ViewModel.IsOverOnMenu = true;
                }
                else ViewModel.IsOverOnMenu = false;
            }
        }


        /// <summary>
        /// Dragging a file over the area marks hover, writing only when the flag is false so
        /// repeated DragOver events leave it alone.
        /// </summary>
        private void Border_PreviewDragOver(object sender, DragEventArgs e)
        {
            if (!ViewModel.IsOverOnMenu)
            {
                ViewModel.IsOverOnMenu = true;
            }
        }

        private void Border_DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Leaving with the dragged item clears hover, which the throttled subscription turns into
        /// HandledOverOnMenu(false).
        /// </summary>
        private void Border_DragLeave(object sender, DragEventArgs e)
        {
            ViewModel.IsOverOnMenu = false;
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        #region Guide
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
        }
        private void DemoFile_Completed(object sender, EventArgs e)
        {
        }
        void root_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Children named "arrow" and "polygon" must exist, or First throws
        /// InvalidOperationException. Each gets identical ScaleX and ScaleY key-frame lists so it
        /// grows evenly; the polygon list has four entries against the arrow's two. Complete runs
        /// on completion when it is supplied.
        /// </summary>
        private Storyboard HandleShowDemoGuide(Grid sender, Action Complete = null)
        {
            Storyboard storyboard = new Storyboard();

            FrameworkElement arrow = sender.Children.Cast<FrameworkElement>().ToList().First(T => T.Name == "arrow");
            FrameworkElement polygon = sender.Children.Cast<FrameworkElement>().ToList().First(T => T.Name == "polygon");

            DoubleAnimationUsingKeyFrames dauk = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", arrow, new List<string>() { "0,0", "0.3,1" });
            DoubleAnimationUsingKeyFrames dauk2 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", arrow, new List<string>() { "0,0", "0.3,1" });

            DoubleAnimationUsingKeyFrames dauk3 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", polygon, new List<string>() { "0,0", "0.3,0", "0.5,1", "1.5,1" });
            DoubleAnimationUsingKeyFrames dauk4 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", polygon, new List<string>() { "0,0", "0.3,0", "0.5,1", "1.5,1" });
            storyboard.Children.Add(dauk);
            storyboard.Children.Add(dauk2);
            storyboard.Children.Add(dauk3);
            storyboard.Children.Add(dauk4);
            storyboard.Completed += (Sen, ar) => { if (Complete != null) Complete.Invoke(); };
            return storyboard;
        }
        /// <summary>
        /// Targets the arrow0 and polygon0 fields. When it finishes, source2 moves to target within
        /// demoGrid2. Only after that move ends is Complete attached to the passed Storyboard, so
        /// it fires on that storyboard's next completion.
        /// </summary>
        private Storyboard HandleShowDemoGuide2(FrameworkElement source1, FrameworkElement source2, FrameworkElement target, Storyboard Storyboard, Action Complete = null)
        {
            Storyboard storyboard = new Storyboard();

            DoubleAnimationUsingKeyFrames dauk = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", arrow0, new List<string>() { "0,0", "0.3,1" });
            DoubleAnimationUsingKeyFrames dauk2 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", arrow0, new List<string>() { "0,0", "0.3,1" });

            DoubleAnimationUsingKeyFrames dauk3 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", polygon0, new List<string>() { "0,0", "0.3,0", "0.5,1", "1.5,1" });
            DoubleAnimationUsingKeyFrames dauk4 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", polygon0, new List<string>() { "0,0", "0.3,0", "0.5,1", "1.5,1" });
            storyboard.Children.Add(dauk);
            storyboard.Children.Add(dauk2);
            storyboard.Children.Add(dauk3);
            storyboard.Children.Add(dauk4);
            storyboard.Completed += (Sen, ar) =>
            {
                var sb = AnimationHelper.GetToTargetElementPath(source2, target, demoGrid2);
                sb.Completed += (aa, bb) =>
                {
                    Storyboard.Completed += (SS, ss) =>
                    {
                        if (Complete != null) Complete();
                    };
                };
                sb.Begin(source2);
            };
            return storyboard;
        }
        /// <summary>
        /// Builds ScaleX and ScaleY key-frame animations for the named arrow and polygon children,
        /// using the same lookup rule as HandleShowDemoGuide; the caller starts it.
        /// </summary>
        private Storyboard HandleHideDemoGuide(Grid sender, FrameworkElement target)
        {
            Storyboard storyboard = new Storyboard();

            FrameworkElement arrow = sender.Children.Cast<FrameworkElement>().ToList().First(T => T.Name == "arrow");
            FrameworkElement polygon = sender.Children.Cast<FrameworkElement>().ToList().First(T => T.Name == "polygon");

            DoubleAnimationUsingKeyFrames dauk = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", arrow, new List<string>() { "0,0", "3,0" });
            DoubleAnimationUsingKeyFrames dauk2 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", arrow, new List<string>() { "0,0", "3,0" });

            DoubleAnimationUsingKeyFrames dauk3 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", polygon, new List<string>() { "0,0", "3,0" });
            DoubleAnimationUsingKeyFrames dauk4 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", polygon, new List<string>() { "0,0", "3,0" });
            storyboard.Children.Add(dauk);
            storyboard.Children.Add(dauk2);
            storyboard.Children.Add(dauk3);
            storyboard.Children.Add(dauk4);
            return storyboard;
        }
        /// <summary>
        /// Places the callout and its offset according to the configured location and returns the
        /// matching anchor. Only CENTER also re-aligns demoGrid and sets transGrid. An unknown
        /// location leaves everything untouched and returns null.
        /// </summary>
        private FrameworkElement HandleFirstGuide()
        {
            FrameworkElement target = null;
            switch (ViewModel.UserConfig.Location)
            {
                case LocationEnum.CENTER:
                    callout.VerticalAlignment = VerticalAlignment.Center;
                    callout.HorizontalAlignment = HorizontalAlignment.Center;
                    callTrans.X = 0;
                    callTrans.Y = -90;
                    demoGrid.VerticalAlignment = VerticalAlignment.Top;
                    demoGrid.HorizontalAlignment = HorizontalAlignment.Left;
                    transGrid.X = 75;
                    transGrid.Y = 75;
                    target = centerCenter;
                    break;
                case LocationEnum.TOPLEFT:
                    callout.VerticalAlignment = VerticalAlignment.Top;
                    callout.HorizontalAlignment = HorizontalAlignment.Left;
                    callTrans.X = 75;
                    callTrans.Y = 75;
                    target = centerTL;
                    break;
                case LocationEnum.TOPRIGHT:
                    callout.VerticalAlignment = VerticalAlignment.Top;
                    callout.HorizontalAlignment = HorizontalAlignment.Right;
                    callTrans.X = -75;
                    callTrans.Y = 75;
                    target = centerTR;
                    break;
                case LocationEnum.BOTTOMLEFT:
                    callout.VerticalAlignment = VerticalAlignment.Bottom;
                    callout.HorizontalAlignment = HorizontalAlignment.Left;
                    callTrans.X = 75;
                    callTrans.Y = -265;
                    target = centerBL;
                    break;
                case LocationEnum.BOTTOMRIGHT:
                    callout.VerticalAlignment = VerticalAlignment.Bottom;
                    callout.HorizontalAlignment = HorizontalAlignment.Right;
                    callTrans.X = -75;
                    callTrans.Y = -265;
                    target = centerBR;
                    break;
                default:
                    break;
            }
            return target;
        }
        /// <summary>
        /// Starts the CallOutSb resource storyboard once the demo element reaches its target.
        /// </summary>
        private void Sb_Completed(object sender, EventArgs e)
        {
            (this.Resources["CallOutSb"] as Storyboard).Begin();
        }
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            ShowGuideDemoRepeat();
        }
        /// <summary>
        /// Set by HideDemoGuide; the guide loop checks it at the end of each pass and stops there,
        /// clearing its children.
        /// </summary>
        bool stopRepeatGiude;
        /// <summary>
        /// Becomes true after the first complete pass, which is what lets a click on maskGuide
        /// close the guide.
        /// </summary>
        bool hasRepeatOneGuide;
        /// <summary>
        /// Static, so shared by all instances: the last container index of the previous pass.
        /// CaculateMove rerolls until the new first index differs, so the arrow never starts where
        /// it just stopped; -1 allows any first index.
        /// </summary>
        private static int SBINT = -1;

        /// <summary>
        /// When the ShowDemoGuide resource finishes, the callout is widened to 325 for ko-KR, the
        /// mask is shown, the callout storyboard starts, and the random move loop begins.
        /// </summary>
        private void ShowGuideDemoRepeat()
        {
            Storyboard CallOutDemo = Resources["ShowDemoGuide"] as Storyboard;

            CallOutDemo.Completed += (SS, EE) =>
            {
                if (CacheService.Current.SepicalLang == "ko-KR")
                {
                    callout.Width = 325;
                }
                maskGuide.Visibility = Visibility.Visible;
                (this.Resources["CallOutSb"] as Storyboard).Begin();
                RepeatMove();
            };
            CallOutDemo.Begin();
        }

        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            HideDemoGuide();
        }
        /// <summary>
        /// Sets the stop flag before anything else so the running loop ends at its next turn, hides
        /// the mask and plays the HideDemoGuide resource, whose completion makes the logo clickable
        /// again.
        /// </summary>
        private void HideDemoGuide()
        {
            stopRepeatGiude = true;
            maskGuide.Visibility = Visibility.Collapsed;
            Storyboard CallOutDemo = Resources["HideDemoGuide"] as Storyboard;
            CallOutDemo.Completed += HideDemoGuide_Completed;
            if (CallOutDemo != null) CallOutDemo.Begin();
        }

        private void HideDemoGuide_Completed(object sender, EventArgs e)
        {
            startlogogrid_Outer.IsHitTestVisible = true;
        }

        /// <summary>
        /// Unlike maskGuide_MouseDown, this closes the guide even before one full pass has run.
        /// </summary>
        private void demoMask_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Button_Click_5(null, null);
        }

        /// <summary>
        /// Refused while translating. Only the first dropped path is used, and it needs a dot.
        /// Example: C:\docs\a.PDF gives fileType "pdf" and shortFileName "\a.PDF", because only a
        /// trailing backslash is trimmed. Unsupported, empty or oversized files show a message and
        /// clear hover.
        /// </summary>
        private void File_Drop(object sender, DragEventArgs e)
        {
            if (ViewModel.IsTranslating)
            {
                MessageBase.Info(LanguageManager.Lang.StringMsg_Translating);
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string fileName = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
                if (fileName.LastIndexOf('.') == -1)
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_NotSupportFileType);
                    ViewModel.IsOverOnMenu = false;
                    return;
                }
                string fileType = fileName.Substring(fileName.LastIndexOf('.')).ToLower().TrimStart('.');
                string shortFileName = fileName.Substring(fileName.LastIndexOf('\\')).TrimEnd('\\');
                if (!FileValidate.ValidateFileForTranslate(fileName))
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_NotSupportFileType);
                    ViewModel.IsOverOnMenu = false;
                    return;
                }
                FileInfo fileInfo = new FileInfo(fileName);
                var isTranslateLarge = GetTranslateLarge();
                if (fileInfo.Length == 0)
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_DropNullFile);
                    ViewModel.IsOverOnMenu = false;
                    return;
                }
                // Holding either Shift key with a splittable or image file opens the type and
                // split dialog instead of translating directly; that path skips the size check
                // here.
                var isShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
                CacheService.Current.TranslateSelectFileType = TgtFileTypeForPdfOrImage.Auto;
                CacheService.Current.IsPDF = System.IO.Path.GetExtension(shortFileName).ToLower() == ".pdf";
                CacheService.Current.IsIMG = isImage(System.IO.Path.GetExtension(shortFileName));
                var isCanSplit = canSplit(System.IO.Path.GetExtension(shortFileName));
                Lib.Log.Log.Info($"Extension->{System.IO.Path.GetExtension(shortFileName)},CanSplit->{isCanSplit}");
                if (isShift && (isCanSplit || CacheService.Current.IsIMG))
                {
                    ViewModel.IsOverOnMenu = false;
                    HandleSepicelTrans(fileName, fileType, shortFileName);
                }
                else
                {
                    // The limit is 20 MiB unless the TranslateLarge setting is true. Example:
                    // 21,000,000 bytes is about 20.03 MiB and is rejected, while exactly
                    // 20,971,520 bytes passes.
                    if (!isTranslateLarge && new decimal(fileInfo.Length) / new decimal(1048576) > 20)
                    {
                        MessageBase.Info(LanguageManager.Lang.StringMsg_DropLargeFile);
                        ViewModel.IsOverOnMenu = false;
                        return;
                    }
                    HandleTrans(fileName, fileType, shortFileName);
                }

            }
        }

        /// <summary>
        /// bool.Parse throws on a missing (null) or non-boolean setting, and the catch turns every
        /// failure into false, so large files are allowed only with an explicit true.
        /// </summary>
        private static bool GetTranslateLarge()
        {
            try
            {
                return bool.Parse(System.Configuration.ConfigurationManager.AppSettings["TranslateLarge"]);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Cancelling does nothing, and hover was already cleared by the caller. On confirm, one
        /// callback item is either a file type (clearing SplitPages) or a page count, and two items
        /// are type then count. A null or other-sized result keeps the SplitPages value
        /// CacheService already held.
        /// </summary>
        private void HandleSepicelTrans(string fileName, string fileType, string shortFileName)
        {
            var tt = LanguageManager.Lang.StringMsg_PleaseWait;
            ViewModel.CallSelectTransTypeRequest.Raise(new CallBackNotification() { Title = tt, MessageTag = "SelectPdf", Content = new SelectPdfToTypeViewModel() }, r =>
            {
                if (r.Confirmed)
                {

                    if (r.CallBackItems != null)
                    {
                        if (r.CallBackItems.Count() == 1)
                        {
                            if (r.CallBackItems.ToList()[0] is KeyValueModel<int, FileTypeV2Model>)
                            {
                                var item = r.CallBackItems.ToList()[0] as KeyValueModel<int, FileTypeV2Model>;
                                CacheService.Current.TranslateSelectFileType = item.Value.FileType;
                                CacheService.Current.SplitPages = null;
                            }
                            else if (r.CallBackItems.ToList()[0] is int)
                            {
                                CacheService.Current.SplitPages = (int)r.CallBackItems.ToList()[0];
                            }
                        }
                        else if (r.CallBackItems.Count() == 2)
                        {
                            var item1 = r.CallBackItems.ToList()[0] as KeyValueModel<int, FileTypeV2Model>;
                            CacheService.Current.TranslateSelectFileType = item1.Value.FileType;

                            CacheService.Current.SplitPages = (int)r.CallBackItems.ToList()[1];
                        }
                    }
                    // A page count of 0 means no split, so it is normalised to null before the
                    // size check.
                    if (CacheService.Current.SplitPages == 0)
                    {
                        CacheService.Current.SplitPages = null;
                    }
                    // Without splitting, the same 20 MiB limit as a plain drop applies; with a
                    // split count the file is sent regardless of size.
                    if (CacheService.Current.SplitPages == null)
                    {
                        FileInfo fileInfo = new FileInfo(fileName);
                        if (!GetTranslateLarge() && new decimal(fileInfo.Length) / new decimal(1048576) > 20)
                        {
                            MessageBase.Info(LanguageManager.Lang.StringMsg_DropLargeFile);
                            ViewModel.IsOverOnMenu = false;
                            return;
                        }
                    }
                    HandleTrans(fileName, fileType, shortFileName);
                }
            });
        }

        /// <summary>
        /// Compares the whole extension, dot included, ignoring case; null or an empty extension
        /// matches nothing.
        /// </summary>
        private bool canSplit(string name)
        {
            List<string> SplitFileTypeList = new List<string>() { ".doc", ".docx", ".pdf" };
            return SplitFileTypeList.Any(T => T.ToLower() == name?.ToLower());
        }

        /// <summary>
        /// Same case-insensitive, dot-included comparison against the image list, so ".JPG" and
        /// ".jpg" both count.
        /// </summary>
        private bool isImage(string name)
        {
            List<string> IMGTypeList = new List<string>() { ".Jpg", ".Jpeg", ".Png", ".Gif", ".Bmp", ".Tif", ".Jfif", ".Tiff", ".Jp2" };
            return IMGTypeList.Any(T => T.ToLower() == name?.ToLower());
        }
        /// <summary>
        /// Writes the result beside the source, named after it with a lowercased source_target code
        /// suffix. Example: source code "AA", target "BB" and C:\docs\a.PDF give
        /// C:\docs\a_aa_bb.PDF. The codes must name LanguageType members exactly, since Enum.Parse
        /// is case-sensitive and throws otherwise. A missing source or target flag makes
        /// FirstOrDefault return null and the access throws.
        /// </summary>
        private void HandleTrans(string fileName, string fileType, string shortFileName)
        {
            // Result blocks the UI thread until the user config task finishes.
            var config = ViewModel.LocalClientService.GetUserConfig().Result;
            string desired = System.IO.Path.GetDirectoryName(fileName);
            string des = $"{CacheService.Current.Flags.FirstOrDefault(T => T.IsSourceLang).LangCode}_{CacheService.Current.Flags.FirstOrDefault(T => T.IsTargetLang).LangCode}".ToLower();
            string filePath = System.IO.Path.Combine(desired, System.IO.Path.GetFileNameWithoutExtension(shortFileName) + "_" + des + System.IO.Path.GetExtension(shortFileName));
            Lib.Log.Log.Debug("HandleTransFile!-> 01");

            SourcePath = fileName;
            TargetPath = filePath;
            MessageBase.NotifyObject("StartTranslate", (SourcePath, TargetPath,
                (LanguageType)Enum.Parse(typeof(LanguageType), CacheService.Current.Flags.FirstOrDefault(T => T.IsSourceLang).LangCode),
                (LanguageType)Enum.Parse(typeof(LanguageType), CacheService.Current.Flags.FirstOrDefault(T => T.IsTargetLang).LangCode)));
        }
        /// <summary>
        /// Last source and target paths sent with StartTranslate; only HandleTrans writes them.
        /// </summary>
        string SourcePath;
        string TargetPath;
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            HandleAniEnable(false);
        }

        /// <summary>
        /// isEnable false switches to zero timing; the HandleRepeatAni message then restarts the
        /// repeating storyboards so they pick up the change.
        /// </summary>
        void HandleAniEnable(bool isEnable)
        {
            ChangeTimeSpan(!isEnable);
            MessageBase.Notify("HandleRepeatAni", "");
        }





        /// <summary>
        /// Centres loginGrid in the window using its declared Width and Height rather than its
        /// actual size, then resets the view process, enables the inputs and sets the white fire
        /// icon.
        /// </summary>
        void RestMDLogin()
        {
            var wi = Window.GetWindow(this).ActualWidth;
            var he = Window.GetWindow(this).ActualHeight;
            MDLogin.X = (wi - loginGrid.Width) / 2;
            MDLogin.Y = (he - loginGrid.Height) / 2;
            CacheService.Current.ViewProcess = CurrentViewProcess.Login;
            loginGrid.IsHitTestVisible = true;
            CacheService.Current.IconType = IconType.WhiteFireBackGround;
        }
        /// <summary>
        /// Left wins: an expanded left list is scaled open, announced, and the method returns
        /// without touching the right list. Otherwise left is collapsed and right is handled the
        /// same way. Example: both flags false sends two collapse messages.
        /// </summary>
        public void MakeExpand()
        {
            if (ViewModel.IsExpandLeft)
            {
                CacheService.Current.ExpandLang = true;
                leftBR.ExpandScaleStoryboard(1).Begin();
                MessageBase.Notify("MainMenuLangExpand", "");
                return;
            }
            else
            {
                leftBR.ExpandScaleStoryboard(0).Begin();
                MessageBase.Notify("MainMenuLangCollapsed", "");
            }
            if (ViewModel.IsExpandRight)
            {
                CacheService.Current.ExpandLang = true;
                rightBR.ExpandScaleStoryboard(1).Begin();
                MessageBase.Notify("MainMenuLangExpand", "");
            }
            else
            {
                rightBR.ExpandScaleStoryboard(0).Begin();
                MessageBase.Notify("MainMenuLangCollapsed", "");
            }
        }
        private void RepeatMove()
        {
            CaculateMove();
        }

        /// <summary>
        /// Shuffles the containers, sends the arrow through the first four in turn, shows the hit
        /// marker, and moves the arrow and the fourth container's element to target. After the
        /// marker hides and 2 s pass, both return and the loop repeats unless stopped. It needs at
        /// least four containers, and GRFile must have at least as many children, or the list
        /// indexers throw.
        /// </summary>
        private void CaculateMove()
        {
            Containers = GRLocation.Children.Cast<Grid>().ToList();
            Elements = GRFile.Children.Cast<Grid>().ToList();
            Random random = new Random();
            int count = Containers.Count;
            List<int> Indexs = new List<int>();
            RamdomIndex(random, count, Indexs);
            while (SBINT == Indexs[0])
            {
                Indexs = new List<int>();
                RamdomIndex(random, count, Indexs);
            }
            StoryBoardHelper.CompletedAction(AnimationHelper.GetToTargetElementPath(arrowGrid, Containers[Indexs[0]], demoGrid2), new Action(() =>
            {
                StoryBoardHelper.CompletedAction(AnimationHelper.GetToTargetElementPath(arrowGrid, Containers[Indexs[1]], demoGrid2), new Action(() =>
                {
                    StoryBoardHelper.CompletedAction(AnimationHelper.GetToTargetElementPath(arrowGrid, Containers[Indexs[2]], demoGrid2), new Action(() =>
                    {
                        StoryBoardHelper.CompletedAction(AnimationHelper.GetToTargetElementPath(arrowGrid, Containers[Indexs[3]], demoGrid2), new Action(() =>
                        {
                            ShowHit(new Action(() =>
                            {
                                AnimationHelper.GetToTargetElementPath(arrowGrid, target, demoGrid2).Begin(arrowGrid);
                                var sb = AnimationHelper.GetToTargetElementPath(Elements[Indexs[3]], target, demoGrid2);
                                sb.Completed += (la, st) =>
                                {
                                    HideHit(new Action(() =>
                                    {
                                        PrismAsyncHelper.DelayAction(() =>
                                        {
                                            AnimationHelper.GetToTargetElementPath(Elements[Indexs[3]], Containers[Indexs[3]], demoGrid2).Begin(Elements[Indexs[3]]);
                                            var back = AnimationHelper.GetToTargetElementPath(arrowGrid, Containers[Indexs[3]], demoGrid2);
                                            StoryBoardHelper.CompletedAction(back, new Action(() =>
                                            {
                                                if (!stopRepeatGiude)
                                                {
                                                    hasRepeatOneGuide = true;
                                                    RepeatMove();
                                                }
                                                else
                                                {
                                                    GRLocation.Children.Clear();
                                                    GRFile.Children.Clear();
                                                }
                                            }));
                                            back.Begin(arrowGrid);
                                        }, 2);
                                    }));
                                };
                                sb.Begin(Elements[Indexs[3]]);
                            }));
                        })).Begin(arrowGrid);
                    })).Begin(arrowGrid);
                })).Begin(arrowGrid);
            })).Begin(arrowGrid);
            // Set as soon as the chain starts, not when it ends, so the next pass's first-index
            // check sees this pass's last container.
            SBINT = Indexs[3];
        }

        /// <summary>
        /// Builds a permutation of 0..count-1 by redrawing until an unused index appears, appending
        /// to the given list. Example: count 4 can give [2, 0, 3, 1].
        /// </summary>
        private void RamdomIndex(Random random, int count, List<int> Indexs)
        {
            for (int i = 0; i < count; i++)
            {
                int randomIndex = random.Next(0, count);
                while (Indexs.Any(t => t == randomIndex))
                {
                    randomIndex = random.Next(0, count);
                }
                Indexs.Add(randomIndex);
            }
        }

        /// <summary>
        /// Scales polygon0 up in X and Y with a three-entry key-frame list, then invokes Complete,
        /// which must not be null.
        /// </summary>
        private void ShowHit(Action Complete)
        {
            Storyboard storyboard = new Storyboard();

            LineArrow arrow = arrow0;
            RegularPolygon polygon = polygon0;

            DoubleAnimationUsingKeyFrames dauk3 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", polygon, new List<string>() { "0,0", "0.3,1", "1,1" });
            DoubleAnimationUsingKeyFrames dauk4 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", polygon, new List<string>() { "0,0", "0.3,1", "1,1" });
            storyboard.Children.Add(dauk3);
            storyboard.Children.Add(dauk4);
            StoryBoardHelper.CompletedAction(storyboard, new Action(() =>
            { Complete.Invoke(); }));
            storyboard.Begin();
        }

        /// <summary>
        /// Ignores clicks until one full guide pass has finished.
        /// </summary>
        private void maskGuide_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (hasRepeatOneGuide)
            {
                HideDemoGuide();
            }
        }
        #endregion

        private void callout_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The "openPath" entries in both menus are disabled while there is no translated file
        /// name. Each list must contain such an entry, and every item needs a non-null Tag, or the
        /// lookup throws.
        /// </summary>
        private void ContextMenu_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (string.IsNullOrEmpty(CacheService.Current.TransFileName))
            {
                ViewModel.Menus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = true;
                ViewModel.MainMenus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = true;
            }
            else
            {
                ViewModel.Menus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = false;
                ViewModel.MainMenus.FirstOrDefault(t => t.Tag.ToString() == "openPath").Disabled = false;
            }
        }
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var uu = CountryBase.CountryRegion;
        }
        private void BorderEx_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Plays the reverse of ShowHit's polygon scaling with two-entry key-frame lists and then
        /// calls Complete, which must not be null.
        /// </summary>
        private void HideHit(Action Complete)
        {
            Storyboard storyboard = new Storyboard();

            LineArrow arrow = arrow0;
            RegularPolygon polygon = polygon0;

            DoubleAnimationUsingKeyFrames dauk3 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)", polygon, new List<string>() { "0.3,0", "0,1" });
            DoubleAnimationUsingKeyFrames dauk4 = AnimationHelper.BuildDoubleAnimationUsingKeyFrames($"(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", polygon, new List<string>() { "0.3,0", "0,1" });
            storyboard.Children.Add(dauk3);
            storyboard.Children.Add(dauk4);
            StoryBoardHelper.CompletedAction(storyboard, new Action(() =>
            { Complete.Invoke(); }));
            storyboard.Begin();
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the split-info flag once its storyboard ends.
        /// </summary>
        private void ShowSplit_Completed(object sender, EventArgs e)
        {
            ViewModel.ShowSplitTranslatedInfo = false;
        }
    }
}
