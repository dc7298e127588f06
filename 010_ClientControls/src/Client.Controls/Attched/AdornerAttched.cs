/*
 * Attaches a decorative overlay to WPF elements through the adorner layer, and lets attached
 * properties show, hide, angle and offset it. NotifyAdorner hosts a Snow control, or a Sun control
 * after ChangeAdorner, inside a Canvas that is its only visual child. When it builds that control
 * it copies the adorned element's width, AdornerMargin and Angle onto it. AdornerAttched holds the
 * attached properties and the helpers that add an adorner to an element's AdornerLayer or find the
 * first one there, and a change of IsShowAdorner toggles that first adorner's visibility.
 * AdornderBehavior carries margin, angle and visibility settings from XAML onto the element. On
 * Loaded it builds and adds a NotifyAdorner only if the element has no adorner yet, so margin and
 * angle must reach the element before the constructor reads them.
 */
using Client.Common.Base;
using Client.Service.StaticService;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Client.Controls.Attched
{
    public class NotifyAdorner : Adorner
    {
        /// <summary>
        /// Children that WPF walks through VisualChildrenCount and GetVisualChild; the constructor
        /// and ChangeAdorner each put exactly one canvas in it.
        /// </summary>
        VisualCollection _visuals;
        /// <summary>
        /// The canvas built most recently; ShowAdorner, HideAdorner and ArrangeOverride act on it.
        /// </summary>
        System.Windows.Controls.Canvas _grid;
        UIElement _adornedElement;
        public NotifyAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _adornedElement = adornedElement;
            _visuals = new VisualCollection(this);
            _grid = new System.Windows.Controls.Canvas();
            // Width comes from RenderSize once, here, so an element not yet laid out gives 0, and
            // nothing in this class updates it when the element resizes.
            var adorner = new Controls.AdornerControls.Snow()
            {
                Width = adornedElement.RenderSize.Width,
                Margin = AdornerAttched.GetAdornerMargin(adornedElement),
                ClipToBounds = false,
                IsHitTestVisible = false
            };
            // The Snow control gets the element's Angle as its own attached value;
            // AdornderBehavior's Angle callback later overwrites it through Content.
            AdornerAttched.SetAngle(adorner, AdornerAttched.GetAngle(adornedElement));
            // Content is the handle AdornderBehavior uses to reach the live decoration.
            this.Content = adorner;
            _grid.Children.Add(adorner);
            _visuals.Add(_grid);
            this.Unloaded += NotifyAdorner_Unloaded;
        }
        /// <summary>
        /// Swaps the decoration by building a fresh VisualCollection, so GetVisualChild returns the
        /// new canvas from then on; an AttchedType other than Snow or F leaves the collection
        /// empty, and VisualChildrenCount becomes 0.
        /// </summary>
        public void ChangeAdorner(UIElement adornedElement,MapModels.AttchedType  AttchedType)
        {
            _visuals = new VisualCollection(this);
            _visuals.Clear();
            switch (AttchedType)
            {
                case Client.MapModels.AttchedType.Snow:
                    _grid = new System.Windows.Controls.Canvas();
                    var adorner1 = new Controls.AdornerControls.Snow()
                    {
                        Width = adornedElement.RenderSize.Width,
                        Margin = AdornerAttched.GetAdornerMargin(adornedElement),
                        ClipToBounds = false,
                        IsHitTestVisible = false
                    };
                    AdornerAttched.SetAngle(adorner1, AdornerAttched.GetAngle(adornedElement));
                    this.Content = adorner1;
                    _grid.Children.Add(adorner1);
                    _visuals.Add(_grid);
                    break;
                case Client.MapModels.AttchedType.F:
                    // In the F case a Sun goes into a canvas aligned top-right with margin
                    // (-10,-5,10,5); unlike Snow, the Sun gets no Width from the element.
                    _grid = new System.Windows.Controls.Canvas() { HorizontalAlignment=System.Windows.HorizontalAlignment.Right, VerticalAlignment=System.Windows.VerticalAlignment.Top,Margin=new Thickness(-10d,-5d,10,5) };
                    var adorner2 = new Controls.AdornerControls.Sun()
                    {
                        Margin = AdornerAttched.GetAdornerMargin(adornedElement),
                        ClipToBounds = false,
                        IsHitTestVisible = false
                    };
                    AdornerAttched.SetAngle(adorner2, AdornerAttched.GetAngle(adornedElement));
                    this.Content = adorner2;
                    _grid.Children.Add(adorner2);
                    _visuals.Add(_grid);
                    break;
            }
                
       }
        public FrameworkElement Content { get; set; }
        private void NotifyAdorner_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        public void ShowAdorner()
        {
            // This acts on the canvas alone, separately from the adorner's own Visibility, which
            // IsShowAdorner drives.
            this._grid.Visibility = Visibility.Visible;
        }
        public void HideAdorner()
        {
            // Hidden, not Collapsed, so the canvas keeps its layout slot while invisible.
            this._grid.Visibility = Visibility.Hidden;
        }
        protected override int VisualChildrenCount
        {
            get
            {
                return _visuals.Count;
            }
        }
        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }
        protected override Size MeasureOverride(Size constraint)
        {
            return base.MeasureOverride(constraint);
        }
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The canvas fills the adorner's area and places the decoration at the origin at its
            // desired size, offset only by the decoration's Margin.
            this._grid.Arrange(new Rect(finalSize));
            return base.ArrangeOverride(finalSize);
        }

    }
    public class AdornerAttched
    {
        /// <summary>
        /// The default (0,-3,0,3) lifts the decoration 3 units; NotifyAdorner reads it only while
        /// it is being built.
        /// </summary>
        public static readonly DependencyProperty AdornerMarginProperty =
            DependencyProperty.RegisterAttached("AdornerMargin", typeof(Thickness), typeof(AdornerAttched), new PropertyMetadata(new Thickness(0,-3,0,3)));
        /// <summary>
        /// 将附加的装饰器放到对应的ui上
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="adorner"></param>
        public static void SetAdorner(DependencyObject obj, Adorner adorner)
        {
            // A non-Visual object, or one with no adorner layer above it, is left without an
            // adorner and gets no error.
            var visual = obj as Visual;
            if (visual != null)
            {
                var layer = AdornerLayer.GetAdornerLayer(visual);

                if (layer == null)
                {
                    return;
                }

                // Visibility is taken from IsShowAdorner at add time, so a value set before the
                // adorner exists still applies.
                adorner.Visibility = GetIsShowAdorner(obj) ? Visibility.Visible : Visibility.Collapsed;
                layer.Add(adorner);
            }
        }

        /// <summary>
        /// 找到附加在ui上的装饰器
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Adorner GetAdorner(DependencyObject obj)
        {
            var visual = obj as Visual;
            if (visual != null)
            {
                var layer = AdornerLayer.GetAdornerLayer(visual);

                if (layer == null)
                {
                    return null;
                }

                // GetAdorners returns null when the element carries no adorners, which the
                // null-conditional turns into a null result; only the first adorner is returned
                // when there are several.
                var adoners = layer.GetAdorners(visual as UIElement);

                return adoners?.FirstOrDefault();
            }

            return null;
        }
        /// <summary>
        /// The default true means an element that never sets the property shows its adorner.
        /// </summary>
        public static readonly DependencyProperty IsShowAdornerProperty =
            DependencyProperty.RegisterAttached("IsShowAdorner", typeof(bool), typeof(AdornerAttched),
                new PropertyMetadata(true, IsShowChangedCallBack));
        /// <summary>
        /// 获取装饰器是否显示附加属性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool GetIsShowAdorner(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsShowAdornerProperty);
        }

        /// <summary>
        /// 设置装饰器显示或者不显示
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetIsShowAdorner(DependencyObject obj, bool value)
        {
            obj.SetValue(IsShowAdornerProperty, value);
        }

        /// <summary>
        /// 获取装饰器的边距附加属性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Thickness GetAdornerMargin(DependencyObject obj)
        {
            return (Thickness)obj.GetValue(AdornerMarginProperty);
        }

        /// <summary>
        /// 设置装饰器的边距附加属性
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetAdornerMargin(DependencyObject obj, Thickness value)
        {
            obj.SetValue(AdornerMarginProperty, value);
        }

        /// <summary>
        /// 是否显示属性值变化回调函数
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void IsShowChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var cptr = d as UIElement;

            if (cptr != null)
            {
                // A change made before any adorner exists finds nothing here; SetAdorner applies
                // the stored value later instead.
                var layer = AdornerLayer.GetAdornerLayer(cptr);

                if (layer != null)
                {
                    var collectionAdorners = layer.GetAdorners(cptr);
                    if (collectionAdorners != null && collectionAdorners.Count() != 0)
                    {
                        var adorner = collectionAdorners.FirstOrDefault();
                        if (adorner == null)
                        {
                            return;
                        }
                        // Collapsed, not Hidden, so the adorner takes no layout space when
                        // switched off.
                        adorner.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
                    }

                }
            }
        }
        /// <summary>
        /// 装饰元素的角度
        /// </summary>
        public static readonly DependencyProperty AngleProperty=  DependencyProperty.RegisterAttached("Angle", typeof(double), typeof(AdornerAttched),new PropertyMetadata(0d));
        /// <summary>
        /// 获取装饰元素的角度
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static double GetAngle(DependencyObject obj)
        {
            return (double)obj.GetValue(AngleProperty);
        }
        /// <summary>
        /// 设置装饰元素的角度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="value"></param>
        public static void SetAngle( DependencyObject obj, double value)
        {
            obj.SetValue(AngleProperty,value);
        }
    }
    public class AdornderBehavior:System.Windows.Interactivity.Behavior<FrameworkElement>
    {
        /// <summary>
        /// Copied onto the element only in Loaded before the first adorner is built; later changes
        /// do not move an adorner that already exists.
        /// </summary>
        public static readonly DependencyProperty AdornerMarginProperty =
            DependencyProperty.Register("AdornerMargin", typeof(Thickness), typeof(AdornderBehavior), new PropertyMetadata(new Thickness(0, -3, 0, 3)));

        /// <summary>
        /// When true, the default, the visibility on load comes from
        /// CacheService.Current.ShowAdorner and the ShowAdorner property is ignored.
        /// </summary>
        public static readonly DependencyProperty FromStaticProperty =
            DependencyProperty.Register("FromStatic", typeof(bool), typeof(AdornderBehavior), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowAdornerProperty =
            DependencyProperty.Register("ShowAdorner", typeof(bool), typeof(AdornderBehavior), new PropertyMetadata(false,(s,e)=>
            {
                var obj = s as AdornderBehavior;
                // Before the behavior is attached the value is only stored, and Loaded applies it;
                // bool.Parse turns the boxed bool's "True" or "False" text back into a bool.
                if (obj.AssociatedObject == null) return;
                if (bool.Parse(e.NewValue.ToString()))
                {
                    AdornerAttched.SetIsShowAdorner(obj.AssociatedObject, true);
                }
                else
                {
                    AdornerAttched.SetIsShowAdorner(obj.AssociatedObject, false);
                }
            })
            );
        public static readonly DependencyProperty AngleProperty= DependencyProperty.Register("Angle", typeof(double), typeof(AdornderBehavior), new PropertyMetadata(0d,(s,e)=> 
        {
            var obj = s as AdornderBehavior;

            if (obj.AssociatedObject == null) return;
            if (e.NewValue != null)
            {
                // The angle goes to the element so later adorners read it, and to the live
                // NotifyAdorner's Content so the existing decoration follows at once.
                AdornerAttched.SetAngle(obj.AssociatedObject, double.Parse(e.NewValue.ToString()));
                if (AdornerAttched.GetAdorner(obj.AssociatedObject) != null
                    && AdornerAttched.GetAdorner(obj.AssociatedObject) is NotifyAdorner)
                {
                    AdornerAttched.SetAngle((AdornerAttched.GetAdorner(obj.AssociatedObject) as NotifyAdorner).Content, double.Parse(e.NewValue.ToString()));
                }
            }

        }));

        public Thickness AdornerMargin
        {
            get { return  (Thickness)GetValue(AdornerMarginProperty); }
            set { SetValue(AdornerMarginProperty, value); }
        }
        public bool FromStatic
        {
            get { return (bool)GetValue(FromStaticProperty); }
            set { SetValue(FromStaticProperty, value); }
        }
        public bool ShowAdorner
        {
            get { return (bool)GetValue(ShowAdornerProperty); }
            set { SetValue(ShowAdornerProperty, value); }
        }
        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }
        protected override void OnAttached()
        {
            base.OnAttached();

            
            // Adorner work waits for Loaded, because AdornerLayer.GetAdornerLayer finds nothing
            // until the element sits in a visual tree with an adorner layer.
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            var show = AssociatedObject.IsLoaded;
            // IsShowAdorner is set before the adorner is added so SetAdorner picks it up; on a
            // later Loaded its change callback updates the adorner that already exists.
            if (FromStatic)
            {
                AdornerAttched.SetIsShowAdorner(AssociatedObject, CacheService.Current.ShowAdorner);
            }
            else
            {
                AdornerAttched.SetIsShowAdorner(AssociatedObject, ShowAdorner);
            }
            // This stops Loaded, which can fire more than once, from stacking a second adorner on
            // the element.
            if (AdornerAttched.GetAdorner(AssociatedObject) == null)
            {
                AdornerAttched.SetAngle(AssociatedObject, Angle);
                AdornerAttched.SetAdornerMargin(AssociatedObject, AdornerMargin);
                AdornerAttched.SetAdorner(AssociatedObject, new NotifyAdorner(AssociatedObject));
            }
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();

       
        }
    }
}
