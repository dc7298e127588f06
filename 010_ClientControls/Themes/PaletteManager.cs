/*
 * Holds the colour state as dependency properties, so XAML bindings pick up every change to the
 * palette, the image background, the image opacity or the connection flag.
 */
using System.Windows;

namespace Client.Controls.Themes
{
    /// <summary>
    /// 界面配色的状态：当前调色板、是否以图片为背景及其透明度、是否与服务器断开；
    /// 放在应用资源MergedDictionaries[0]中，键为"paletteManager"
    /// </summary>
    public class PaletteManager : DependencyObject
    {
        /// <summary>
        /// The metadata default is null; the constructor gives each instance its own Pallette, so
        /// instances never share one palette object.
        /// </summary>
        public static readonly DependencyProperty PalletteProperty =
            DependencyProperty.Register("Pallette", typeof(Pallette), typeof(PaletteManager), new PropertyMetadata(null));

        public static readonly DependencyProperty IsImageProperty =
            DependencyProperty.Register("IsImage", typeof(bool), typeof(PaletteManager), new PropertyMetadata(false));

        /// <summary>
        /// ImageOpacity starts at 1.0, while IsImage and IsDisConnected start false.
        /// </summary>
        public static readonly DependencyProperty ImageOpacityProperty =
            DependencyProperty.Register("ImageOpacity", typeof(double), typeof(PaletteManager), new PropertyMetadata(1.0));

        public static readonly DependencyProperty IsDisConnectedProperty =
            DependencyProperty.Register("IsDisConnected", typeof(bool), typeof(PaletteManager), new PropertyMetadata(false));

        public PaletteManager()
        {
            // This is set as a local value, so it overrides the null default; assigning Pallette
            // later replaces it and notifies bindings.
            Pallette = new Pallette();
        }

        public Pallette Pallette
        {
            get { return (Pallette)GetValue(PalletteProperty); }
            set { SetValue(PalletteProperty, value); }
        }

        public bool IsImage
        {
            get { return (bool)GetValue(IsImageProperty); }
            set { SetValue(IsImageProperty, value); }
        }

        public double ImageOpacity
        {
            get { return (double)GetValue(ImageOpacityProperty); }
            set { SetValue(ImageOpacityProperty, value); }
        }

        public bool IsDisConnected
        {
            get { return (bool)GetValue(IsDisConnectedProperty); }
            set { SetValue(IsDisConnectedProperty, value); }
        }
    }
}
