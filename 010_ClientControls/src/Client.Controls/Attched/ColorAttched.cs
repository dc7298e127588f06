/*
 * Provides an attached boolean that, when set true, tints an element with a MonochromeEffect in
 * the cached palette's CoreColor, or removes any effect when no palette is cached or the palette's
 * CurrentName is in a fixed list of names. Setting it false leaves the current Effect as it is,
 * and the effect is chosen only when the value changes, so it reflects the palette at that moment.
 */
using Client.Service.StaticService;
using Microsoft.Expression.Media.Effects;
using System;
using System.Windows;

namespace Client.Controls.Attched
{
    public class ColorAttched
    {
        public static readonly DependencyProperty ToNormalColorProperty =
            DependencyProperty.RegisterAttached("ToNormalColor", typeof(bool), typeof(ColorAttched), new PropertyMetadata(false,
                (Sender,arg) => 
                {
                    var obj = Sender as FrameworkElement;
                    var model = obj.DataContext;
                    var palette = CacheService.Current.Palette;
                    // The boxed bool's text goes back through bool.Parse; only a true value
                    // triggers any change.
                    if (bool.Parse(arg.NewValue.ToString()))
                    {
                        if (palette == null)
                        {
                            obj.Effect = null;
                            return;
                        }
                        if (palette.CurrentName == "Normal" 
                            || palette.CurrentName == "Financial" 
                            || palette.CurrentName == "LegalContract" 
                            ||palette.CurrentName == "InternationalProject"
                            ||palette.CurrentName == "BiologicalMedicine"
                            ||palette.CurrentName== "ForeignTradeElectricity"
                            || palette.CurrentName== "Patent")
                        {
                            obj.Effect = null;
                            return;
                        }
                        MonochromeEffect monochromeEffect = new MonochromeEffect();
                        // CoreColor goes through ColorConverter, so it takes forms such as
                        // "#FF336699" or a named colour, and a string it cannot parse throws.
                        monochromeEffect.Color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(palette.CoreColor);
                        obj.Effect = monochromeEffect;
                    }
                   
                }));

        public static bool GetToNormalColor(DependencyObject obj)
        {
            return (bool)obj.GetValue(ToNormalColorProperty);
        }
        public static void SetToNormalColor(DependencyObject obj, bool value)
        {
            obj.SetValue(ToNormalColorProperty, value);
        }
    }
}
