/*
 * Attached behavior that paints the background of a Border, Panel or BorderEx with either an image
 * or a solid brush. ChangeBack does all the work: it runs once on attach and again whenever
 * IsImage or Opacity changes after attachment. In image mode the image comes from the cached
 * ImagePath, with an embedded default image used when the path is null, the file is missing or
 * loading throws. In brush mode it uses Brush, or a copy of the ESWindowNormalBack theme brush,
 * with Opacity applied.
 */
using Client.Common.Base;
using Client.Controls.Themes;
using Client.Service.StaticService;
using Lib.Log;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.CompilerServices;
using Client.Controls.Controls;

namespace Client.Controls.Behaviors
{
    public class PanelBackBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Changing IsImage re-runs ChangeBack only once AssociatedObject is set; before
        /// attachment, OnAttached applies whatever value is current.
        /// </summary>
        public static readonly DependencyProperty IsImageProperty = DependencyProperty.Register("IsImage",
                typeof(bool), typeof(PanelBackBehavior), new PropertyMetadata(false) { PropertyChangedCallback = (sender, e) =>
                    {
                        var behavior = sender as PanelBackBehavior;
                        if (behavior.AssociatedObject != null)
                        {
                            behavior.ChangeBack();
                        }
                    } });
        /// <summary>
        /// Brush has no change callback, so assigning it after attach shows up only on the next
        /// ChangeBack triggered by attach, IsImage or Opacity.
        /// </summary>
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register("Brush",
             typeof(SolidColorBrush), typeof(PanelBackBehavior), new PropertyMetadata(null));
        /// <summary>
        /// Defaults to 1.0, fully opaque; like IsImage, a change after attach repaints immediately.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.Register("Opacity",
             typeof(double), typeof(PanelBackBehavior), new PropertyMetadata(1.0) { PropertyChangedCallback = (sender, e) =>
                 {
                     var behavior = sender as PanelBackBehavior;
                     if (behavior.AssociatedObject != null)
                     {
                         behavior.ChangeBack();
                     }
                 }});
        /// <summary>
        /// The initial paint happens here, because the property callbacks skip repainting while
        /// AssociatedObject is still null.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            ChangeBack();
        }
        private void ChangeBack()
        {
            PaletteManager pm = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;
            // Types are tested in the order Border, Panel, BorderEx; any other element is left
            // unchanged.
            if (IsImage)
            {
                if (AssociatedObject is Border border)
                {
                    ImageBrush backGround = new ImageBrush();
                    // Fallback order: a null path or a nonexistent file selects the embedded
                    // default image, otherwise the cached path itself is loaded.
                    if (CacheService.Current.ImagePath == null)
                    {
                        backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                    }
                    else
                    {
                        if (!System.IO.File.Exists(CacheService.Current.ImagePath))
                        {
                            backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            try
                            {
                                // If building the BitmapImage from the cached path throws, the
                                // catch swaps in the default image, logs the exception and shows
                                // an error message.
                                backGround.ImageSource = new BitmapImage(new Uri(CacheService.Current.ImagePath, UriKind.RelativeOrAbsolute));
                            }
                            catch (Exception e)
                            {
                                backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                                Log.Error(e.Message, e);
                                MessageBase.Info("Back Image error！", null, MessageType.Error);
                            }
                        }
                    }
                    // A new ImageBrush is built on every call, so repeated changes never share an
                    // image brush.
                    border.Background = backGround;
                }
                else if (AssociatedObject is Panel panel)
                {
                    // Same fallback as the Border branch; only the error message text differs.
                    ImageBrush backGround = new ImageBrush();
                    if (CacheService.Current.ImagePath == null)
                    {
                        backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                    }
                    else
                    {
                        if (!System.IO.File.Exists(CacheService.Current.ImagePath))
                        {
                            backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            try
                            {
                                backGround.ImageSource = new BitmapImage(new Uri(CacheService.Current.ImagePath, UriKind.RelativeOrAbsolute));
                            }
                            catch (Exception e)
                            {
                                backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                                Log.Error(e.Message, e);
                                MessageBase.Info("背景图片未找到！", null, MessageType.Error);
                            }
                        }
                    }
                    panel.Background = backGround;
                }
                else if (AssociatedObject is BorderEx borderEx)
                {
                    // Same null and missing-file fallback as above, applied to a BorderEx.
                    ImageBrush backGround = new ImageBrush();
                    if (CacheService.Current.ImagePath == null)
                    {
                        backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                    }
                    else
                    {
                        if (!System.IO.File.Exists(CacheService.Current.ImagePath))
                        {
                            backGround.ImageSource = new BitmapImage(new Uri("pack://application:,,,/Client.Common;component/Images/Common/timg.jpg", UriKind.RelativeOrAbsolute));
                        }
                        else
                        {
                            backGround.ImageSource = new BitmapImage(new Uri(CacheService.Current.ImagePath, UriKind.RelativeOrAbsolute));
                        }
                    }
                    borderEx.Background = backGround;
                }
            }
            else
            {
                // Brush mode: Opacity is written onto whichever brush is chosen.
                if (AssociatedObject is Border border)
                {
                    if (Brush == null)
                    {
                        // Clone gives a modifiable copy of the shared theme brush, so setting
                        // Opacity neither alters ESWindowNormalBack for other users of the
                        // resource nor fails if that resource is frozen.
                        var backGround = (Application.Current.Resources.MergedDictionaries[0]["ESWindowNormalBack"] as SolidColorBrush).Clone();
                        backGround.Opacity = Opacity;
                        border.Background = backGround;
                    }
                    else
                    {
                        // The supplied brush is modified in place, so its new Opacity is visible
                        // everywhere that same brush instance is used.
                        Brush.Opacity = Opacity;
                        border.Background = Brush;
                    }
                }
                else if (AssociatedObject is Panel panel)
                {
                    if (Brush == null)
                    {
                        // Same clone-then-set step as the Border branch.
                        var backGround = (Application.Current.Resources.MergedDictionaries[0]["ESWindowNormalBack"] as SolidColorBrush).Clone();
                        backGround.Opacity = Opacity;
                        panel.Background = backGround;
                    }
                    else
                    {
                        Brush.Opacity = Opacity;
                        panel.Background = Brush;
                    }
                }
                else if (AssociatedObject is BorderEx borderEx)
                {
                    if (Brush == null)
                    {
                        var backGround = (Application.Current.Resources.MergedDictionaries[0]["ESWindowNormalBack"] as SolidColorBrush).Clone();
                        backGround.Opacity = Opacity;
                        borderEx.Background = backGround;
                    }
                    else
                    {
                        Brush.Opacity = Opacity;
                        borderEx.Background = Brush;
                    }
                }
            }
        }
        /// <summary>
        /// True selects the image background and false selects the brush path; the default is
        /// false.
        /// </summary>
        public bool IsImage
        {
            get { return (bool)GetValue(IsImageProperty); }
            set { SetValue(IsImageProperty, value); }
        }

        /// <summary>
        /// Optional solid brush for non-image mode; when it is null, the theme brush copy is used
        /// instead.
        /// </summary>
        public SolidColorBrush Brush
        {
            get { return (SolidColorBrush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Applied as the brush's own Opacity rather than the element's, so child content stays
        /// fully opaque.
        /// </summary>
        public double Opacity
        {
            get { return (double)GetValue(OpacityProperty); }
            set { SetValue(OpacityProperty, value); }
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
        }
    }
}
