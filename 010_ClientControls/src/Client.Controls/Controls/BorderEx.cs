/*
 * Provides a ContentControl that carries its own border-style dependency properties for its
 * template to bind to. After the template is applied, it looks for a template part named
 * "Part_Border". If that part is a Border, IsNormal becomes true. If it is a SketchRectangleUC,
 * IsNormal becomes false, both clips are cleared, and the rectangle takes a single radius derived
 * from CornerRadius.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Client.Controls.Controls
{
    public class BorderEx : ContentControl
    {
        public override void BeginInit()
        {
            base.BeginInit();
        }
         
        public static readonly DependencyProperty StrokeWidthProperty = DependencyProperty.Register(
       "StrokeWidth", typeof(double), typeof(BorderEx), new PropertyMetadata(0d));

        public double StrokeWidth
        {
            get => (double)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }


        public static readonly DependencyProperty IsNormalProperty = DependencyProperty.Register(
      "IsNormal", typeof(bool), typeof(BorderEx), new PropertyMetadata(true, new PropertyChangedCallback((sender, e) =>
      {
      })));

        public bool IsNormal
        {
            get => (bool)GetValue(IsNormalProperty);
            set => SetValue(IsNormalProperty, value);
        }

        public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register(
   "Padding", typeof(Thickness), typeof(BorderEx), new PropertyMetadata(new Thickness()));

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register(
  "Background", typeof(Brush), typeof(BorderEx), new PropertyMetadata((PropertyChangedCallback)null));

        public Brush Background
        {
            get => (Brush)GetValue(BackgroundProperty);
            set => SetValue(BackgroundProperty, value);
        }

        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register(
      "BorderBrush", typeof(Brush), typeof(BorderEx), new PropertyMetadata((PropertyChangedCallback)null));

        public Brush BorderBrush
        {
            get => (Brush)GetValue(BorderBrushProperty);
            set => SetValue(BorderBrushProperty, value);
        }

        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.Register(
      "BorderThickness", typeof(Thickness), typeof(BorderEx), new PropertyMetadata(new Thickness()));

        public Thickness BorderThickness
        {
            get => (Thickness)GetValue(BorderThicknessProperty);
            set => SetValue(BorderThicknessProperty, value);
        }



        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
      "CornerRadius", typeof(CornerRadius),typeof( BorderEx), new PropertyMetadata(new CornerRadius(),new PropertyChangedCallback((sender, e) =>
      {
          var value = e.NewValue;

      })));

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }





        /// <summary>
        /// Overrides DefaultStyleKey so WPF resolves the default style keyed by the BorderEx type
        /// from the theme resources. Without this, the control would fall back to the
        /// ContentControl style and have no "Part_Border" template.
        /// </summary>
        static BorderEx()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BorderEx), new FrameworkPropertyMetadata(typeof(BorderEx)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName returns null both when the part is absent and, after the "as" cast, when it
            // is some other type. So a null result here does not mean the part is missing.
            var s = Template.FindName("Part_Border", this) as Border;
            if (s is null)
            {
                // Looks up the same part name a second time, now as the sketch rectangle type. If
                // the part is neither type, IsNormal keeps whatever value it already had, true by
                // default.
                var c = Template.FindName("Part_Border", this) as Microsoft.Expression.Prototyping.SketchControls.SketchRectangleUC;
                if (!(c is null))
                {
                    this.IsNormal = false;
                    if ( !(c.Clip is null))
                    {
                        // The chained assignment sets the sketch rectangle's Clip and this
                        // control's own Clip to null together.
                        Clip = c.Clip = null;
                    }
                    // The sketch rectangle takes only one radius, so the first non-zero corner in
                    // the order TopLeft, TopRight, BottomLeft, BottomRight wins. For example,
                    // CornerRadius(0,4,8,0) gives Radius 4. If all four corners are 0, Radius is
                    // left unchanged.
                    if (this.CornerRadius.TopLeft!=0)
                    {
                        c.Radius = this.CornerRadius.TopLeft; 
                    }
                    else if (this.CornerRadius.TopRight != 0)
                    {
                        c.Radius = this.CornerRadius.TopRight;
                    }
                    else if (this.CornerRadius.BottomLeft != 0)
                    {
                        c.Radius = this.CornerRadius.BottomLeft;
                    }
                    else if (this.CornerRadius.BottomRight != 0)
                    {
                        c.Radius = this.CornerRadius.BottomRight;
                    }
                }
            }
            else
            {
                IsNormal = true;
            }
        }
    }
}
