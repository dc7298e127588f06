/*
 * Holds a set of named theme colors as animatable dependency properties and moves them to a new
 * palette with an eased transition whenever Source changes. Setting Source loads a
 * ResourceDictionary from one of three places: a Uri containing "xaml", a bare name resolved under
 * the PallettedColors folder of Client.Controls, or the in-memory ResourceDictionary field when
 * Source is null. For each of the eighteen color keys whose entry is a SolidColorBrush, the setter
 * builds a 500 ms ColorAnimation from the property's current value to the brush color. It collects
 * these in one Storyboard that targets this instance and starts it, so anything reading or binding
 * to the properties sees the colors change over that time.
 */
using Core.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Client.Basic;

/// <summary>
/// Deriving from DependencyObject is enough for GetValue/SetValue and for Storyboard.SetTarget to
/// aim animations at this instance. The class is not a Visual, so nothing here depends on a visual
/// tree or namescope.
/// </summary>
public class Pallette : DependencyObject
{
    /// <summary>
    /// Leaves Source null and every color at default(Color), where all four channels are zero,
    /// until Source is assigned. Assigning null at this point does nothing, because the change
    /// check in the setter sees that _Source is already null.
    /// </summary>
    public Pallette()
    {
    }
    /// <summary>
    /// Goes through the Source property rather than the backing field, so construction runs the
    /// full load-and-animate path. A new instance therefore starts fading from all-zero, fully
    /// transparent colors toward the palette's colors right away.
    /// </summary>
    public Pallette(Uri palletteUri)
    {
        // An exception from Application.LoadComponent in the setter, such as one for a resource
        // that does not exist, propagates out of this constructor.
        this.Source = palletteUri;
    }
    public void stringfun()
    {
    }
    /// <summary>
    /// GetValue returns the effective value, which is the animated value while a storyboard is
    /// running or holding. The setter reads these getters as animation start points, so a new
    /// transition begins from the color currently shown.
    /// </summary>
    public Color ESBlurColor
    {
        get { return (Color)GetValue(ESBlurColorProperty); }
        // SetValue writes the local value. With the default HoldEnd fill behavior, a finished
        // color animation keeps supplying its To value, and that animated value takes precedence
        // over a local value written here.
        set { SetValue(ESBlurColorProperty, value); }
    }
    public Color ESCloseColor
    {
        get { return (Color)GetValue(ESCloseColorProperty); }
        set { SetValue(ESCloseColorProperty, value); }
    }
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
    /// The spelling "ESMenuForground" is used literally in the registration and in the resource key
    /// lookup in Source. A palette dictionary must use exactly this key for the color to be picked
    /// up.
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
    /// <summary>
    /// As with the other keys, "ESSqureMenuEage" is matched character for character against the
    /// palette dictionary, so a differently spelled key in a XAML palette is silently skipped.
    /// </summary>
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
    public Color ESWindowNormalBack
    {

        get { return (Color)GetValue(ESWindowNormalBackProperty); }
        set { SetValue(ESWindowNormalBackProperty, value); }
    }
    #region Dependency
    // Using a DependencyProperty as the backing store for ESBlurColor.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESBlurColorProperty =
        DependencyProperty.Register("ESBlurColor", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESCloseColor.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESCloseColorProperty =
        DependencyProperty.Register("ESCloseColor", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMainColor.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMainColorProperty =
        DependencyProperty.Register("ESMainColor", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMaskText.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMaskTextProperty =
        DependencyProperty.Register("ESMaskText", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMenuForground.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMenuForgroundProperty =
        DependencyProperty.Register("ESMenuForground", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMenuOverBack.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMenuOverBackProperty =
        DependencyProperty.Register("ESMenuOverBack", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMFDarkBack.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMFDarkBackProperty =
        DependencyProperty.Register("ESMFDarkBack", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMFDarkText.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMFDarkTextProperty =
        DependencyProperty.Register("ESMFDarkText", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMFDarkTitle.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMFDarkTitleProperty =
        DependencyProperty.Register("ESMFDarkTitle", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMFDoubleNo.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMFDoubleNoProperty =
        DependencyProperty.Register("ESMFDoubleNo", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMFSelectedBack.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMFSelectedBackProperty =
        DependencyProperty.Register("ESMFSelectedBack", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESMFText.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESMFTextProperty =
        DependencyProperty.Register("ESMFText", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESSqureMenuEage.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESSqureMenuEageProperty =
        DependencyProperty.Register("ESSqureMenuEage", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESText.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESTextProperty =
        DependencyProperty.Register("ESText", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESWhiteText.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESWhiteTextProperty =
        DependencyProperty.Register("ESWhiteText", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESWindowEnsureBack.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESWindowEnsureBackProperty =
        DependencyProperty.Register("ESWindowEnsureBack", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESWindowHeaderBack.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESWindowHeaderBackProperty =
        DependencyProperty.Register("ESWindowHeaderBack", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));

    // Using a DependencyProperty as the backing store for ESWindowNormalBack.  This enables animation, styling, binding, etc...
    public static readonly DependencyProperty ESWindowNormalBackProperty =
        DependencyProperty.Register("ESWindowNormalBack", typeof(Color), typeof(Pallette), new PropertyMetadata(default(Color)));
    #endregion

    /// <summary>
    /// Replaced by a new Storyboard on every Source change. The earlier storyboard is not stopped
    /// here; the new animations take over the same properties when the new one begins.
    /// </summary>
    private Storyboard colorAnimation;
    /// <summary>
    /// Compared against incoming values in the setter, so only real changes trigger a load and a
    /// transition.
    /// </summary>
    private Uri _Source;
    public Uri Source
    {
        get { return _Source; }
        set
        {
            // Uri equality compares the Uri values, so assigning a second Uri instance with the
            // same text counts as no change: there is no reload and no animation.
            if (_Source != value)
            {
                // The field is updated before anything is loaded. If loading throws, Source
                // already reports the new Uri, and assigning that same Uri again is then skipped
                // by the check above.
                _Source = value;
                object valueObject;
                ResourceDictionary resources;
                // Reads the property, which now returns the value just stored in _Source.
                if (Source != null)
                {
                    // This is a case-sensitive substring test on the Uri's original text. For
                    // example, "/Themes/Blue.xaml" is loaded as given, while "Blue" or "Blue.XAML"
                    // take the bare-name branch below.
                    if (Source.OriginalString.Contains("xaml"))
                    {
                        // The "as" cast yields null when the loaded component is not a
                        // ResourceDictionary. The first key lookup below then throws a
                        // NullReferenceException.
                        resources = Application.LoadComponent(Source) as ResourceDictionary;
                    }
                    else
                    {
                        // For example, Source = new Uri("Blue", UriKind.Relative) builds
                        // "/Client.Controls;component/Themes/PallettedColors/Blue.xaml", because
                        // interpolating a relative Uri inserts its text.
                        var Urii = $@"/Client.Controls;component/Themes/PallettedColors/{Source}.xaml";
                        // A component path into the Client.Controls assembly. The target must be
                        // compiled into that assembly as XAML, or LoadComponent throws.
                        resources = Application.LoadComponent(new Uri(Urii, UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }

                }
                else
                {
                    // When Source is null, the colors come from the public ResourceDictionary
                    // field. That dictionary starts empty, so unless it is filled before Source is
                    // set to null, no animations are added and every color stays as it is.
                    resources = ResourceDictionary;
                }
                // TimeSpan(0, 0, 0, 0, 500) means 0 days, 0 hours, 0 minutes, 0 seconds and 500
                // milliseconds. The storyboard and each child use this same duration, so the whole
                // palette finishes changing at the same moment.
                Duration colorDuration = new Duration(new TimeSpan(0, 0, 0, 0, 500));
                colorAnimation = new Storyboard();
                colorAnimation.Duration = colorDuration;
                // A single CircleEase in EaseOut mode is shared by every child animation. The
                // color moves quickly at first and settles slowly toward the target.
                IEasingFunction ease = new CircleEase() { EasingMode = EasingMode.EaseOut };

                // The ResourceDictionary indexer returns null for a missing key. An absent key
                // therefore fails the type test below, and that property keeps its current color.
                valueObject = resources["ESBlurColor"];
                // Only SolidColorBrush entries are used. A key holding a plain Color resource, or
                // a gradient brush, is ignored in the same way as a missing key.
                if (valueObject is SolidColorBrush)
                {
                    // From is the current effective color rather than the previous palette's
                    // value. If Source changes while a transition is halfway through, the new
                    // animation starts at the halfway color instead of jumping back.
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESBlurColor,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    // The target is this object itself, not a named element, so no TargetName
                    // lookup or namescope is needed.
                    Storyboard.SetTarget(sa, this);
                    // The path is built from the DependencyProperty object rather than from a
                    // string name, so it resolves to the property registered on this class.
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESBlurColorProperty));
                    // Every child has BeginTime zero, so all the color animations run in parallel
                    // rather than one after another.
                    colorAnimation.Children.Add(sa);
                }
                // Same pattern as ESBlurColor. Each block reads its own key string, and that
                // string equals the name under which the matching property was registered.
                valueObject = resources["ESCloseColor"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESCloseColor,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESCloseColorProperty));
                    colorAnimation.Children.Add(sa);
                }
                // From here on, each block captures its own From value at the moment the setter
                // runs. All of them read state from before Begin, so their order makes no
                // difference.
                valueObject = resources["ESMainColor"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMainColor,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMainColorProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMaskText"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMaskText,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMaskTextProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMenuForground"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMenuForground,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMenuForgroundProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMenuOverBack"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMenuOverBack,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMenuOverBackProperty));
                    colorAnimation.Children.Add(sa);
                }
                // The ESMF keys follow the same rules as the others: a missing or non-brush entry
                // leaves that one color untouched while the rest still animate.
                valueObject = resources["ESMFDarkBack"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMFDarkBack,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMFDarkBackProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMFDarkText"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMFDarkText,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMFDarkTextProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMFDarkTitle"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMFDarkTitle,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMFDarkTitleProperty));
                    colorAnimation.Children.Add(sa);
                }
                // A palette that defines only some of the eighteen keys produces a storyboard with
                // only that many children. The remaining colors keep their last values.
                valueObject = resources["ESMFDoubleNo"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMFDoubleNo,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMFDoubleNoProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMFSelectedBack"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMFSelectedBack,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMFSelectedBackProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESMFText"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESMFText,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESMFTextProperty));
                    colorAnimation.Children.Add(sa);
                }
                // The literal key here must match the dictionary key exactly, including its
                // spelling, for this color to take part in the transition.
                valueObject = resources["ESSqureMenuEage"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESSqureMenuEage,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESSqureMenuEageProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESText"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESText,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESTextProperty));
                    colorAnimation.Children.Add(sa);
                }
                // Text-related entries go through the same 500 ms eased transition as the
                // background entries, so text and backgrounds shift together.
                valueObject = resources["ESWhiteText"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESWhiteText,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESWhiteTextProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESWindowEnsureBack"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESWindowEnsureBack,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESWindowEnsureBackProperty));
                    colorAnimation.Children.Add(sa);
                }
                valueObject = resources["ESWindowHeaderBack"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESWindowHeaderBack,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESWindowHeaderBackProperty));
                    colorAnimation.Children.Add(sa);
                }
                // This is the last of the eighteen blocks. Any new color property needs its own
                // registration, a get/set wrapper and a block like this one, or it will never
                // change when Source changes.
                valueObject = resources["ESWindowNormalBack"];
                if (valueObject is SolidColorBrush)
                {
                    var sa = new ColorAnimation()
                    {
                        EasingFunction = ease,
                        From = ESWindowNormalBack,
                        To = ((Color)((SolidColorBrush)valueObject).Color),
                        BeginTime = TimeSpan.Zero,
                        Duration = colorDuration
                    };
                    Storyboard.SetTarget(sa, this);
                    Storyboard.SetTargetProperty(sa, new PropertyPath(ESWindowNormalBackProperty));
                    colorAnimation.Children.Add(sa);
                }
                // Begin starts all the collected children at once; with zero children, such as
                // from an empty fallback dictionary, nothing visible happens. The default
                // SnapshotAndReplace handoff lets these new clocks replace any earlier
                // storyboard's clocks on the same properties, so rapid successive Source changes
                // continue smoothly from the current colors.
                colorAnimation.Begin();
            }
        }
    }
    /// <summary>
    /// Colors used when no Source is set.
    /// An animation transfers all colors from the current values to the colors found here.
    /// </summary>
    public ResourceDictionary ResourceDictionary = new ResourceDictionary();
}
