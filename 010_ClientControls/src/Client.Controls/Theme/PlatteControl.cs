/*
 * Holds a set of named theme colors as animatable dependency properties and fades them to a new
 * palette whenever a palette source is assigned. Assigning Source, directly or through the Uri
 * constructor, loads a ResourceDictionary from XAML. It then looks up one entry per color under
 * the property's own name, and for each entry that is a SolidColorBrush it adds a 500 ms eased
 * ColorAnimation from the current value to that brush's color. All of these animations go into one
 * Storyboard that targets this object and starts at once, so the found colors change together.
 * Consumers read the colors through the CLR wrappers or bind to the registered properties; the
 * object stores Color values, not brushes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Client.Controls
{
    /// <summary>
    /// Derives from DependencyObject rather than from a visual element, so it can be created in
    /// code or as a resource and still have its Color properties bound and animated. It sits in no
    /// element tree, which is why each animation below names this instance as its target directly.
    /// </summary>
    public class Palette : DependencyObject
    {
        #region Dependency PropertyChanged
        /// <summary>
        /// Each registration uses the same string as its CLR wrapper and as the resource key looked
        /// up in the Source setter. The three must stay identical: the setter finds palette entries
        /// by literal key and binds each animation through this field. The default is
        /// default(Color), with all four channels zero, and that is the From value of every
        /// animation when a palette is loaded right after construction.
        /// </summary>
        public static readonly DependencyProperty ESBlurColorProperty = DependencyProperty.Register(
            "ESBlurColor", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        /// <summary>
        /// Registered with no change callback, coercion or validation, like every other color here,
        /// so any Color is accepted and only bindings and animations react to a change.
        /// </summary>
        public static readonly DependencyProperty ESCloseColorProperty = DependencyProperty.Register(
            "ESCloseColor", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMainColorProperty = DependencyProperty.Register(
            "ESMainColor", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMaskTextProperty = DependencyProperty.Register(
            "ESMaskText", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMenuForgroundProperty = DependencyProperty.Register(
            "ESMenuForground", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMenuOverBackProperty = DependencyProperty.Register(
            "ESMenuOverBack", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMFDarkBackProperty = DependencyProperty.Register(
            "ESMFDarkBack", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMFDarkTextProperty = DependencyProperty.Register(
            "ESMFDarkText", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMFDarkTitleProperty = DependencyProperty.Register(
            "ESMFDarkTitle", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMFDoubleNoProperty = DependencyProperty.Register(
            "ESMFDoubleNo", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMFSelectedBackProperty = DependencyProperty.Register(
            "ESMFSelectedBack", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESMFTextProperty = DependencyProperty.Register(
            "ESMFText", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESSqureMenuEageProperty = DependencyProperty.Register(
            "ESSqureMenuEage", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESTextProperty = DependencyProperty.Register(
            "ESText", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESWhiteTextProperty = DependencyProperty.Register(
            "ESWhiteText", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESWindowEnsureBackProperty = DependencyProperty.Register(
            "ESWindowEnsureBack", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESWindowHeaderBackProperty = DependencyProperty.Register(
            "ESWindowHeaderBack", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        

        public static readonly DependencyProperty ESWindowNormalBackProperty = DependencyProperty.Register(
            "ESWindowNormalBack", typeof(Color), typeof(Palette),
            new PropertyMetadata(default(Color)));

        #endregion


        /// <summary>
        /// Holds the storyboard built by the most recent Source assignment. Each new assignment
        /// builds a fresh storyboard and replaces this reference rather than reusing the old one.
        /// </summary>
        private Storyboard colorAnimation = null;

        /// <summary>
        /// Leaves every color at its default until Source is set; nothing is loaded or animated
        /// here.
        /// </summary>
        public Palette()
        {

        }
        /// <summary>
        /// Goes through the Source setter, so construction loads the palette and starts the fade at
        /// once. Since every color is still at its default, each one found in the palette animates
        /// from all-zero channels to its palette color over 500 ms.
        /// </summary>
        public Palette(Uri paletteUri)
        {
            Source = paletteUri;
        }

        /// <summary>
        /// Plain backing field, not a dependency property, so Source can be assigned but not bound
        /// or animated.
        /// </summary>
        private Uri _Source;
        /// <summary>
        /// Setting this property is the only way a palette gets loaded and a color transition
        /// started; the getter just returns the last assigned Uri.
        /// </summary>
        public Uri Source
        {
            get { return _Source; }
            set
            {
                // Uri overrides equality, so assigning a Uri equal to the current one returns here
                // without reloading or restarting the animation. Assigning null stores null and
                // leaves every color where it is.
                if (_Source != value)
                {
                    _Source = value;

                    if (Source != null)
                    {
                        ResourceDictionary PaletteResourceDictionary = new ResourceDictionary();
                        // A Uri whose original string contains the lowercase substring xaml
                        // anywhere is taken as a full component path and loaded as is; any other
                        // value is treated as a bare palette name. The test is case-sensitive, so
                        // a string ending in .XAML falls to the other branch and gets .xaml
                        // appended.
                        if (Source.OriginalString.Contains("xaml"))
                            PaletteResourceDictionary = Application.LoadComponent(Source) as ResourceDictionary;
                        else
                        {                                           
                            // Builds a component path from the Uri's string form. For example, a
                            // relative Uri of Dark becomes
                            // /Client.Controls;component/Themes/PalettedColors/Dark.xaml, so a
                            // bare name must match a XAML file in that folder of the
                            // Client.Controls assembly.
                            string uriString = @"/Client.Controls;component/Themes/PalettedColors/" + string.Format("{0}.xaml", Source);
                            // In both branches the result is indexed directly below, so the loaded
                            // XAML must exist and have a ResourceDictionary as its root element.
                            PaletteResourceDictionary = Application.LoadComponent(new Uri(uriString, UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                        }

                        // Half a second, shared by the storyboard and by every child animation.
                        // All children begin at TimeSpan.Zero, so every color starts together and
                        // finishes together.
                        Duration duration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
                        Storyboard storyboard = new Storyboard()
                        {
                            Duration = duration,
                        };
                        // One CircleEase in EaseOut mode is shared by all the animations, so each
                        // color changes fastest at the start and slows as it approaches its
                        // target.
                        var easingfun = new CircleEase()
                        {
                            EasingMode = EasingMode.EaseOut
                        };

                        #region ESBlurColorProperty
                        // The ResourceDictionary indexer returns null for a missing key, and null
                        // fails the SolidColorBrush test, so a palette may omit any color and that
                        // property keeps its current value. An entry stored as a plain Color, a
                        // gradient or any other brush type is skipped the same way.
                        var brush = PaletteResourceDictionary["ESBlurColor"];
                        if (brush is SolidColorBrush)
                        {

                            // From is the property's current effective value, which includes a
                            // value still being produced or held by an earlier palette's
                            // animation. Switching palettes mid-fade therefore continues from the
                            // color on screen instead of jumping.
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESBlurColor,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,

                            };
                            // The target is given as an object reference rather than a name
                            // because this object is not in a name scope. The PropertyPath built
                            // from the DependencyProperty field refers to the registered property
                            // itself, not to a string path.
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESBlurColorProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion

                        #region ESCloseColorProperty
                        // Each following region repeats the same steps for one more property: look
                        // up the key equal to its registered name, skip it unless it is a
                        // SolidColorBrush, then add an animation from its current value to the
                        // brush color. Adding a color to the palette needs a registration, a
                        // wrapper and a region like this one.
                        brush = PaletteResourceDictionary["ESCloseColor"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESCloseColor,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESCloseColorProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                       
                        #endregion

                        #region ESMainColorProperty
                        // Worked case: if the current ESMainColor is blue and the new dictionary
                        // maps ESMainColor to a SolidColorBrush whose Color is red, this animation
                        // runs from blue to red over 500 ms, eased out.
                        brush = PaletteResourceDictionary["ESMainColor"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMainColor,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMainColorProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion

                        #region ESMaskTextProperty
                        brush = PaletteResourceDictionary["ESMaskText"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMaskText,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMaskTextProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion

                        #region ESMenuForgroundProperty
                        // String keys in a ResourceDictionary are compared exactly, case included,
                        // so the palette file must use this spelling for the color to be picked
                        // up.
                        brush = PaletteResourceDictionary["ESMenuForground"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMenuForground,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMenuForgroundProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESMenuOverBackProperty
                        brush = PaletteResourceDictionary["ESMenuOverBack"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMenuOverBack,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMenuOverBackProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion

                        #region ESMFDarkBackProperty
                        // Only the brush's Color is taken; its Opacity and any transform on it
                        // play no part in the animated value.
                        brush = PaletteResourceDictionary["ESMFDarkBack"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMFDarkBack,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,               
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMFDarkBackProperty));
                            storyboard.Children.Add(clrAnimation);
                        }              
                        #endregion


                        #region ESMFDarkTextProperty
                        brush = PaletteResourceDictionary["ESMFDarkText"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMFDarkText,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMFDarkTextProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESMFDarkTitleProperty
                        brush = PaletteResourceDictionary["ESMFDarkTitle"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMFDarkTitle,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMFDarkTitleProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESMFDoubleNoProperty
                        // The new dictionary is a fresh load each time, so the value read here
                        // comes from the file just loaded, not from any previously loaded palette.
                        brush = PaletteResourceDictionary["ESMFDoubleNo"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMFDoubleNo,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMFDoubleNoProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESMFSelectedBackProperty
                        brush = PaletteResourceDictionary["ESMFSelectedBack"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMFSelectedBack,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMFSelectedBackProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESMFTextProperty
                        brush = PaletteResourceDictionary["ESMFText"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESMFText,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESMFTextProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESSqureMenuEageProperty
                        brush = PaletteResourceDictionary["ESSqureMenuEage"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESSqureMenuEage,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESSqureMenuEageProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESTextProperty
                        brush = PaletteResourceDictionary["ESText"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESText,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESTextProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESWhiteTextProperty
                        brush = PaletteResourceDictionary["ESWhiteText"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESWhiteText,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESWhiteTextProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESWindowEnsureBackProperty
                        brush = PaletteResourceDictionary["ESWindowEnsureBack"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESWindowEnsureBack,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESWindowEnsureBackProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESWindowHeaderBackProperty
                        brush = PaletteResourceDictionary["ESWindowHeaderBack"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESWindowHeaderBack,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESWindowHeaderBackProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion


                        #region ESWindowNormalBackProperty
                        // Final region; when it ends the storyboard holds one child per key that
                        // was found as a SolidColorBrush, anywhere from none to all eighteen.
                        brush = PaletteResourceDictionary["ESWindowNormalBack"];
                        if (brush is SolidColorBrush)
                        {
                            var clrAnimation = new ColorAnimation
                            {
                                EasingFunction = easingfun,
                                From = ESWindowNormalBack,
                                To = (brush as SolidColorBrush).Color,
                                BeginTime = TimeSpan.Zero,
                                Duration = duration,
                            };
                            Storyboard.SetTarget(clrAnimation, this);
                            Storyboard.SetTargetProperty(clrAnimation, new PropertyPath(ESWindowNormalBackProperty));
                            storyboard.Children.Add(clrAnimation);
                        }
                        #endregion

                        // The field is replaced only after every child has been added, so it
                        // always refers to a complete storyboard.
                        colorAnimation = storyboard;
                        // Begin uses the SnapshotAndReplace handoff, so for each property animated
                        // here an earlier palette's animation is replaced starting from its
                        // current value. A property the new palette does not define keeps whatever
                        // the earlier storyboard is still holding. If no key matched, the
                        // storyboard is empty and starting it changes nothing.
                        colorAnimation.Begin();
                        
                    }
                   
                   
                }
            }
        }

        /// <summary>
        /// Plain auto-property. Assigning it does not load a palette or change any color; only
        /// Source does that.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Plain string with no dependency-property backing, so it cannot be animated and raises no
        /// change notification.
        /// </summary>
        public string Name { get; set; }

        public void stringfun()
        {
            
        }


        /// <summary>
        /// Each wrapper only forwards to GetValue and SetValue. XAML and data binding set the
        /// registered property directly without calling these accessors, so logic added here would
        /// not run for them. The cast always succeeds because the registration fixes the property
        /// type to Color and SetValue rejects other types.
        /// </summary>
        public Color ESBlurColor
        {
            get { return (Color)GetValue(ESBlurColorProperty); }
            set { SetValue(ESBlurColorProperty, value); }
        }




        /// <summary>
        /// GetValue returns the effective value, so during a fade this getter returns the current
        /// in-between color, not the palette's target.
        /// </summary>
        public Color ESCloseColor
        {
            get { return (Color)GetValue(ESCloseColorProperty); }
            set { SetValue(ESCloseColorProperty, value); }
        }



        /// <summary>
        /// Animations keep the default FillBehavior of HoldEnd, so after a fade each animated color
        /// keeps its end value. A later direct assignment through a wrapper then changes only the
        /// base value, which stays hidden while the animation holds.
        /// </summary>
        public Color ESMainColor
        {
            get { return (Color)GetValue(ESMainColorProperty); }
            set { SetValue(ESMainColorProperty, value); }
        }



        public Color ESMaskText
        {
            get { return (Color)GetValue(ESMaskTextProperty); }
            set { SetValue(ESMaskTextProperty, value); }
        }



        /// <summary>
        /// Reads and writes the property registered as ESMenuForground; the getter, the setter, the
        /// registration and the palette key all use that exact name.
        /// </summary>
        public Color ESMenuForground
        {
            get { return (Color)GetValue(ESMenuForgroundProperty); }
            set { SetValue(ESMenuForgroundProperty, value); }
        }



        public Color ESMenuOverBack
        {
            get { return (Color)GetValue(ESMenuOverBackProperty); }
            set { SetValue(ESMenuOverBackProperty, value); }
        }



        public Color ESMFDarkBack
        {
            get { return (Color)GetValue(ESMFDarkBackProperty); }
            set { SetValue(ESMFDarkBackProperty, value); }
        }



        public Color ESMFDarkText
        {
            get { return (Color)GetValue(ESMFDarkTextProperty); }
            set { SetValue(ESMFDarkTextProperty, value); }
        }



        public Color ESMFDarkTitle
        {
            get { return (Color)GetValue(ESMFDarkTitleProperty); }
            set { SetValue(ESMFDarkTitleProperty, value); }
        }



        /// <summary>
        /// Like the other colors, this reads default(Color) until a palette containing its key has
        /// been loaded and its animation has started.
        /// </summary>
        public Color ESMFDoubleNo
        {
            get { return (Color)GetValue(ESMFDoubleNoProperty); }
            set { SetValue(ESMFDoubleNoProperty, value); }
        }



        public Color ESMFSelectedBack
        {
            get { return (Color)GetValue(ESMFSelectedBackProperty); }
            set { SetValue(ESMFSelectedBackProperty, value); }
        }



        public Color ESMFText
        {
            get { return (Color)GetValue(ESMFTextProperty); }
            set { SetValue(ESMFTextProperty, value); }
        }



        public Color ESSqureMenuEage
        {
            get { return (Color)GetValue(ESSqureMenuEageProperty); }
            set { SetValue(ESSqureMenuEageProperty, value); }
        }



        public Color ESText
        {
            get { return (Color)GetValue(ESTextProperty); }
            set { SetValue(ESTextProperty, value); }
        }



        public Color ESWhiteText
        {
            get { return (Color)GetValue(ESWhiteTextProperty); }
            set { SetValue(ESWhiteTextProperty, value); }
        }



        /// <summary>
        /// Color of the property the Source setter animates from the ESWindowEnsureBack palette
        /// entry; a binding to it sees each intermediate frame of the fade.
        /// </summary>
        public Color ESWindowEnsureBack
        {
            get { return (Color)GetValue(ESWindowEnsureBackProperty); }
            set { SetValue(ESWindowEnsureBackProperty, value); }
        }



        public Color ESWindowHeaderBack
        {
            get { return (Color)GetValue(ESWindowHeaderBackProperty); }
            set { SetValue(ESWindowHeaderBackProperty, value); }
        }



        /// <summary>
        /// Last of the eighteen wrappers; each one has a matching registration at the top of the
        /// class and a matching region in the Source setter.
        /// </summary>
        public Color ESWindowNormalBack
        {
            get { return (Color)GetValue(ESWindowNormalBackProperty); }
            set { SetValue(ESWindowNormalBackProperty, value); }
        }
    }
}
