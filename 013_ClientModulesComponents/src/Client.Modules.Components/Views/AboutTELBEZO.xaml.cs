/*
 * Animated about-screen code-behind. On load it clears earlier shapes and places one flag border
 * for each source or target language at a random spot. It starts a random drift for each border
 * and hooks the per-frame render event. On each frame, GetLines reads each border's animated
 * translation and redraws its line to a fixed hub near grid1's centre. It also adds, moves or
 * removes links between nearby borders. The two dictionaries hold every line created, so that
 * later frames update those lines instead of adding new ones. Other handlers pick logos, a title
 * geometry and a website from the region and special-language settings.
 */
using Client.Basic;
using Client.MapModels;
using Client.Service.StaticService;
using StaticService = Client.Service.StaticService;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// Interaction logic for AboutTELBEZO.xaml
    /// </summary>
    public partial class AboutTELBEZO : UserControl
    {
        /// <summary>
        /// Maps each flag border to its single line to the hub; GetLines creates the entry on first
        /// sight and only moves it afterwards.
        /// </summary>
        Dictionary<FrameworkElement, System.Windows.Shapes.Line> dics = new Dictionary<FrameworkElement, System.Windows.Shapes.Line>();
        /// <summary>
        /// Links between two borders, keyed by the ordered pair (border being processed, other
        /// border), so A→B and B→A are separate entries and can each get their own line.
        /// </summary>
        Dictionary<(FrameworkElement Border, FrameworkElement Ellipse), System.Windows.Shapes.Line> ConnectedLines = new Dictionary<(FrameworkElement Border, FrameworkElement Ellipse), System.Windows.Shapes.Line>();
        /// <summary>
        /// Centre-to-centre distance, in root coordinates, at or below which two borders are
        /// linked.
        /// </summary>
        double connectLineDistance = 120;
        /// <summary>
        /// Cap on how many links may name the same border as the second element of their key.
        /// </summary>
        int allowConnectLineCount = 3;
        Random Random = new Random();
        /// <summary>
        /// Also serves as the lowest random X offset for a new flag border.
        /// </summary>
        int minLineLength = 30;
        int ellMinWidth = 10;
        int ellMaxWidth = 20;

        public AboutTELBEZO()
        {
            InitializeComponent();
            Loaded += AboutTELBEZO_Loaded;
            Unloaded += AboutTELBEZO_Unloaded;
        }

        /// <summary>
        /// Clears both maps and every child of root, then detaches the frame handler so GetLines
        /// stops running while the control is not shown.
        /// </summary>
        private void AboutTELBEZO_Unloaded(object sender, RoutedEventArgs e)
        {
            dics.Clear();
            ConnectedLines.Clear();
            root.Children.Clear();
            CompositionTarget.Rendering -= CompositionTarget_Rendering;
        }

        /// <summary>
        /// Removes any leftover Ellipse and Line children and empties both maps before LoadUI, so a
        /// repeated load starts from new borders only; the frame handler is attached last.
        /// </summary>
        private void AboutTELBEZO_Loaded(object sender, RoutedEventArgs e)
        {
            var SocieatCollection = from T in root.Children.Cast<FrameworkElement>() where T is System.Windows.Shapes.Ellipse select T;
            var ConnectLinesCollection = from T in root.Children.Cast<FrameworkElement>() where T is System.Windows.Shapes.Line select T;
            ConnectLinesCollection.ToList().ForEach(T =>
            {
                root.Children.Remove(T);
            });
            SocieatCollection.ToList().ForEach(T =>
            {
                root.Children.Remove(T);
            });
            dics.Clear();
            ConnectedLines.Clear();
            LoadUI();
            CompositionTarget.Rendering += CompositionTarget_Rendering;
        }

        /// <summary>
        /// Runs once per rendered frame; every Border child of root gets its hub line and links
        /// recomputed from its current animated position.
        /// </summary>
        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            var Ellipses = (from T in root.Children.Cast<FrameworkElement>() where T is Border select T).ToList();
            var ConnectLines = from T in root.Children.Cast<FrameworkElement>() where T is System.Windows.Shapes.Line select T;
            foreach (var Ell in Ellipses)
            {
                GetLines(Ell as Border);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Region decides first: South Korea shows sg instead of viewbox. Elsewhere, any language
        /// other than "en-US" swaps PGrid for gpath. A Geometry resource keyed by that language
        /// code, if present, then clips gpath and becomes yytpath's data.
        /// </summary>
        private void gpath_Loaded(object sender, RoutedEventArgs e)
        {
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                viewbox.Visibility = Visibility.Collapsed;
                sg.Visibility = Visibility.Visible;
            }
            else
            {
                if (StaticService.CacheService.Current.SepicalLang != "en-US")
                {
                    PGrid.Visibility = Visibility.Collapsed;
                    gpath.Visibility = Visibility.Visible;
                    if (Resources[StaticService.CacheService.Current.SepicalLang] is Geometry g)
                    {
                        gpath.Clip = g;
                        yytpath.Data = g;
                    }
                }
                else
                {
                    PGrid.Visibility = Visibility.Visible;
                    gpath.Visibility = Visibility.Collapsed;
                }
            }

        }

        /// <summary>
        /// Opens one of two web addresses with Process.Start, chosen by the configured region.
        /// </summary>
        private void site_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                Process.Start("http://www.product-kr.example");
            }
            else
            {
                Process.Start("http://www.product.example");
            }
        }

        private void TextBlock_MouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Creates one 40×30 flag border for each cached flag marked as source or target language.
        /// It adds the border to root, draws its lines right away, and starts its drift.
        /// </summary>
        private void LoadUI()
        {
            List<FlagInfoVModel> Flags = StaticService.CacheService.Current.Flags.ToList();
            var ValidFlgas = Flags.Where(X => X.IsSourceLang || X.IsTargetLang).ToList();
            for (int i = 0; i < ValidFlgas.Count; i++)
            {
                var Diam = Random.Next(ellMinWidth, ellMaxWidth + 1);
                // Random.Next throws when its lower bound exceeds its upper bound, so root needs
                // an ActualWidth of at least 110 and an ActualHeight of at least 180 here.
                // Example: a width of 110 gives Next(30, 30), which returns 30.
                var X = Random.Next(minLineLength, (int)(root.ActualWidth - 80));
                var Y = Random.Next(100, (int)(root.ActualHeight - 80));
                var CCC = System.Windows.Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as Client.Controls.Themes.PaletteManager;
                Color TEC = CCC.Pallette.ESMainColor;
                // GetLines and SetMoveAnimation both read Children[0] of this TransformGroup as
                // the TranslateTransform, so its order must stay as built.
                Border Ell = new Border()
                {
                    Height = 30,
                    Width = 40,
                    RenderTransform = new TransformGroup() { Children = new TransformCollection() { new TranslateTransform() { X = X, Y = Y } } },
                    Child = new Image()
                    {
                        Stretch = Stretch.Fill,
                        Source = new System.Windows.Media.Imaging.BitmapImage(new Uri($"/Client.Common;component/Images/Flags/{ValidFlgas[i].LangCode}_selected.png", UriKind.RelativeOrAbsolute))
                    },
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    RenderTransformOrigin = new Point(0.5, 0.5)
                };
                root.Children.Add(Ell);
                // At this point dics holds only borders built earlier in the loop, so the first
                // links go to earlier borders only; later frames cover all pairs.
                GetLines(Ell);

                SetMoveAnimation(Ell);
            }
        }

        private void GetLines(Border Border)
        {
            // Computes the border's centre as its translation plus half its fixed size. Example: a
            // translation of (200, 150) on a 40×30 border gives (220, 165).
            var Da = Border.RenderTransform as TransformGroup;
            var BorderTrect = (Da.Children[0] as TranslateTransform);
            var x1 = BorderTrect.X + Border.Width / 2;
            var y1 = BorderTrect.Y + Border.Height / 2;
            // The hub is grid1's centre mapped into root coordinates; its Y is taken 20 units
            // lower than that centre.
            var CenterP = grid1.TranslatePoint(new Point(grid1.Width / 2, grid1.Height / 2), root);
            var x2 = CenterP.X;

            var temY = grid1.TranslatePoint(new Point(grid1.Width / 2, grid1.Height / 2 + 20), root);

            var y2 = temY.Y;

            // The stroke colour comes from the palette manager in the first merged application
            // dictionary, and each new line gets its own brush.
            var CCC = System.Windows.Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as Client.Controls.Themes.PaletteManager;
            Color TEC = CCC.Pallette.ESMainColor;
            // Moves the existing hub line if this border already has one; otherwise it creates the
            // line, records it and adds it to root.
            if (dics.Keys.Contains(Border))
            {
                dics[Border].X1 = x1;
                dics[Border].X2 = x2;
                dics[Border].Y1 = y1;
                dics[Border].Y2 = y2;
            }
            else
            {
                var line = new System.Windows.Shapes.Line()
                {
                    X1 = x1,
                    Y1 = y1,
                    X2 = x2,
                    Y2 = y2,
                    Stroke = new SolidColorBrush(TEC),
                };
                dics.Add(Border, line);
                root.Children.Add(line);
            }


            // Compares this border with every other border that already has a hub line and decides
            // the link's fate by distance.
            var OtherEls = dics.Keys.ToList().Where(t => t != Border);
            OtherEls.ToList().ForEach(Ell =>
            {
                var EllDa = Ell.RenderTransform as TransformGroup;
                var TrectI = (EllDa.Children[0] as TranslateTransform);
                var ellX = TrectI.X + Ell.Width / 2;
                var ellY = TrectI.Y + Ell.Height / 2;
                // Example: centres (100, 100) and (172, 196) give sqrt(96² + 72²) = 120, which
                // equals connectLineDistance and so counts as in range.
                var dis = Math.Sqrt((ellY - y1) * (ellY - y1) + (ellX - x1) * (ellX - x1));
                System.Windows.Shapes.Line ellconnLine = new System.Windows.Shapes.Line();
                // M counts existing links whose second element is the other border, whichever
                // border is first.
                var M = ConnectedLines.Keys.ToList().Count(t => t.Ellipse == Ell);
                if (dis <= connectLineDistance)
                {
                    // A new link is added only if the other border has fewer than three such
                    // links; otherwise the pair stays unlinked until a later frame finds room.
                    if (!ConnectedLines.Keys.Contains((Border, Ell)))
                    {
                        if (M < allowConnectLineCount)
                        {
                            ellconnLine = new System.Windows.Shapes.Line()
                            {
                                X1 = x1,
                                Y1 = y1,
                                X2 = ellX,
                                Y2 = ellY,
                                Stroke = new SolidColorBrush(TEC),
                            };
                            root.Children.Add(ellconnLine);
                            ConnectedLines.Add((Border, Ell), ellconnLine);
                        }
                    }
                    else
                    {
                        ConnectedLines[(Border, Ell)].X1 = x1;
                        ConnectedLines[(Border, Ell)].X2 = ellX;
                        ConnectedLines[(Border, Ell)].Y1 = y1;
                        ConnectedLines[(Border, Ell)].Y2 = ellY;
                    }
                }
                else
                {
                    // Out of range: any existing link for this ordered pair is removed from both
                    // root and the map.
                    if (ConnectedLines.Keys.Contains((Border, Ell)))
                    {
                        root.Children.Remove(ConnectedLines[(Border, Ell)]);
                        ConnectedLines.Remove((Border, Ell));
                    }
                }
            });
        }

        /// <summary>
        /// Moves a border to a nearby random point and then calls itself again when the move ends,
        /// so each border wanders for as long as the storyboard keeps running.
        /// </summary>
        private void SetMoveAnimation(Border ellipse)
        {
            var Da = ellipse.RenderTransform as TransformGroup;
            var TrectI = (Da.Children[0] as TranslateTransform);
            var InitX = TrectI.X;
            var InitY = TrectI.Y;
            // The nested calls pick a lower bound in [Init−20, Init−1] and an upper bound in
            // [Init, Init+19], so the lower bound is always smaller. The target is a value within
            // about 20 of the current coordinate.
            int toY = Random.Next(Random.Next((int)InitX - 20, (int)InitX), Random.Next((int)InitX, (int)InitX + 20));
            int toX = Random.Next(Random.Next((int)InitY - 20, (int)InitY), Random.Next((int)InitY, (int)InitY + 20));

            int tY = toY;
            int tX = toX;
            string TranslateXName = $@"(UIElement.RenderTransform).Children[0].(TranslateTransform.X)";
            string TranslateYName = $@"(UIElement.RenderTransform).Children[0].(TranslateTransform.Y)";

            double distanceFin = Math.Sqrt(toY * toY + toX * toX);
            Storyboard sb = new Storyboard();

            var RandomTime = Random.Next(1, 30);
            var MilliSeconds = Random.Next(500, 1500);
            DoubleAnimationUsingKeyFrames animationx = new DoubleAnimationUsingKeyFrames();
            // TranslateTransform.X is driven to the value derived from InitX, and Y to the one
            // from InitY, over a shared random 500–1499 ms.
            animationx.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = TimeSpan.FromMilliseconds(MilliSeconds), Value = toY });
            Storyboard.SetTargetProperty(animationx, new PropertyPath(TranslateXName));
            Storyboard.SetTarget(animationx, ellipse);
            sb.Children.Add(animationx);

            DoubleAnimationUsingKeyFrames animationy = new DoubleAnimationUsingKeyFrames();
            animationy.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = TimeSpan.FromMilliseconds(MilliSeconds), Value = toX });
            Storyboard.SetTargetProperty(animationy, new PropertyPath(TranslateYName));
            Storyboard.SetTarget(animationy, ellipse);
            sb.Children.Add(animationy);

            // The next hop reads the translation the finished animation left in place, so the
            // movement is a chain of small random steps.
            sb.Completed += (object sender, EventArgs e) =>
            {
                SetMoveAnimation(ellipse);
            };
            sb.Begin(ellipse);
        }

        /// <summary>
        /// Shown only for the South Korea region; cnlogo_Loaded applies the opposite rule.
        /// </summary>
        private void krlogo_Loaded(object sender, RoutedEventArgs e)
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

        private void cnlogo_Loaded(object sender, RoutedEventArgs e)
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
    }
}
