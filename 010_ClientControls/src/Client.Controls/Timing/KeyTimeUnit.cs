/*
 * Loads a set of named animation key times from a XAML resource dictionary and exposes them as
 * dependency properties, so XAML can bind to them. Setting Source, directly or through the Uri
 * constructor, resolves the dictionary and reads the IsZero flag from CacheService.Current when
 * that service exists. It then copies each KeyTime resource whose key matches a property name into
 * that property, or zero seconds instead when IsZero is true. Keys that are missing, or that hold
 * something other than a KeyTime, leave their property untouched. The static DependencyProperty
 * fields at the end back the wrappers and are registered before any instance exists.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using Client.Service.StaticService;

namespace Client.Controls
{
    /// <summary>
    /// A DependencyObject rather than a plain class, so each KeyTime value lives in the WPF
    /// property system and can take part in bindings. It can be created in code or declared in XAML
    /// with Source set as an attribute.
    /// </summary>
    public class KeyTimeUnit : DependencyObject
    {
        /// <summary>
        /// Backing store for Source. It holds the last Uri assigned, including null, and is read
        /// back without reloading anything.
        /// </summary>
        private Uri _Source;
        

        /// <summary>
        /// Filled by the Source setter from the resource keyed "KeyTime12D6". The wrapper only
        /// forwards to GetValue/SetValue, so bindings that set the property go straight to
        /// SetValue, and any logic added to this wrapper would not run for them.
        /// </summary>
        public KeyTime KeyTime12D6
        {
            get { return (KeyTime)GetValue(KeyTime12D6Property); }
            set { SetValue(KeyTime12D6Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD18
        {
            // The cast in the getter holds because the property is registered with type KeyTime,
            // and the property system rejects values of any other type.
            get { return (KeyTime)GetValue(KeyTimeD18Property); }
            set { SetValue(KeyTimeD18Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime5
        {
            // Keeps its earlier value, initially the registered default, when a newly loaded
            // dictionary has no KeyTime under "KeyTime5".
            get { return (KeyTime)GetValue(KeyTime5Property); }
            set { SetValue(KeyTime5Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime2
        {
            // Assigned zero seconds rather than the dictionary value when IsZero is true at load
            // time. Changing IsZero afterwards does not touch it until Source is set again.
            get { return (KeyTime)GetValue(KeyTime2Property); }
            set { SetValue(KeyTime2Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime3
        {
            get { return (KeyTime)GetValue(KeyTime3Property); }
            set { SetValue(KeyTime3Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD16
        {
            // Reading returns the value written by the last load, or a value set later by a
            // binding or a SetValue call, following WPF value precedence.
            get { return (KeyTime)GetValue(KeyTimeD16Property); }
            set { SetValue(KeyTimeD16Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime11
        {
            get { return (KeyTime)GetValue(KeyTime11Property); }
            set { SetValue(KeyTime11Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD14
        {
            get { return (KeyTime)GetValue(KeyTimeD14Property); }
            set { SetValue(KeyTimeD14Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD17
        {
            get { return (KeyTime)GetValue(KeyTimeD17Property); }
            set { SetValue(KeyTimeD17Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD12
        {
            get { return (KeyTime)GetValue(KeyTimeD12Property); }
            set { SetValue(KeyTimeD12Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime9D6
        {
            get { return (KeyTime)GetValue(KeyTime9D6Property); }
            set { SetValue(KeyTime9D6Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime20
        {
            // A value set here by a caller is overwritten by the next load only if the new
            // dictionary holds a KeyTime under "KeyTime20".
            get { return (KeyTime)GetValue(KeyTime20Property); }
            set { SetValue(KeyTime20Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD11
        {
            get { return (KeyTime)GetValue(KeyTimeD11Property); }
            set { SetValue(KeyTimeD11Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD4
        {
            get { return (KeyTime)GetValue(KeyTimeD4Property); }
            set { SetValue(KeyTimeD4Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD5
        {
            get { return (KeyTime)GetValue(KeyTimeD5Property); }
            set { SetValue(KeyTimeD5Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD6
        {
            get { return (KeyTime)GetValue(KeyTimeD6Property); }
            set { SetValue(KeyTimeD6Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD7
        {
            get { return (KeyTime)GetValue(KeyTimeD7Property); }
            set { SetValue(KeyTimeD7Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD1
        {
            // The unboxing cast in the getter cannot meet null, because the property is registered
            // as a value type and the property system never stores null for it.
            get { return (KeyTime)GetValue(KeyTimeD1Property); }
            set { SetValue(KeyTimeD1Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD2
        {
            get { return (KeyTime)GetValue(KeyTimeD2Property); }
            set { SetValue(KeyTimeD2Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD3
        {
            get { return (KeyTime)GetValue(KeyTimeD3Property); }
            set { SetValue(KeyTimeD3Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD8
        {
            get { return (KeyTime)GetValue(KeyTimeD8Property); }
            set { SetValue(KeyTimeD8Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD9
        {
            get { return (KeyTime)GetValue(KeyTimeD9Property); }
            set { SetValue(KeyTimeD9Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime13D5
        {
            get { return (KeyTime)GetValue(KeyTime13D5Property); }
            set { SetValue(KeyTime13D5Property, value); }
        }


        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeZero
        {
            // Despite its name, this holds whatever the dictionary defines under "KeyTimeZero"
            // unless zero mode is on at load time.
            get { return (KeyTime)GetValue(KeyTimeZeroProperty); }
            set { SetValue(KeyTimeZeroProperty, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime10D5
        {
            get { return (KeyTime)GetValue(KeyTime10D5Property); }
            set { SetValue(KeyTime10D5Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD19
        {
            get { return (KeyTime)GetValue(KeyTimeD19Property); }
            set { SetValue(KeyTimeD19Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTime1
        {
            get { return (KeyTime)GetValue(KeyTime1Property); }
            set { SetValue(KeyTime1Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD13
        {
            get { return (KeyTime)GetValue(KeyTimeD13Property); }
            set { SetValue(KeyTimeD13Property, value); }
        }



        // 在此处使用常规属性包装器公开 DependencyProperty 是
        // 推荐的做法。            
        public KeyTime KeyTimeD15
        {
            // Filled by the last block of the Source setter, after every other property has been
            // assigned.
            get { return (KeyTime)GetValue(KeyTimeD15Property); }
            set { SetValue(KeyTimeD15Property, value); }
        }



        /// <summary>
        /// Parameterless constructor, which XAML needs to create the object. It loads nothing, so
        /// every KeyTime property holds its registered default until Source is assigned.
        /// </summary>
        public KeyTimeUnit()
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor and then assigns Source, so the dictionary is
        /// loaded and the matching properties are filled before the constructor returns. A null Uri
        /// gives the same state as the parameterless constructor.
        /// </summary>
        public KeyTimeUnit(Uri timeUri)
            : this()
        {
            Source = timeUri;
        }

        //当前KeyTimeUnit的属性正为0
        //是才返回0秒
        public bool IsZero
        {
            // A plain auto-property with no change notification. The Source setter overwrites it
            // from CacheService.Current when that is non-null and otherwise keeps whatever a
            // caller set, so a caller's value only takes effect when no CacheService.Current
            // exists.
            get;
            set;
        }

        /// <summary>
        /// Setting this triggers the whole load; reading it only returns the stored Uri. Assigning
        /// the same Uri again reloads the dictionary and reapplies IsZero, which is the only way
        /// shown here to refresh the properties after the cache flag changes.
        /// </summary>
        public Uri Source
        {
            get
            {
                return _Source;
            }
            set
            {
                // Stored first, so the Source getter used in the checks below already returns the
                // new value.
                _Source = value;
                // A null Uri is stored, but no load runs, so every KeyTime property keeps the
                // values from the previous load.
                if (Source != null)
                {
                    ResourceDictionary resourceDictionary = new ResourceDictionary();
                    // A case-sensitive substring test on the Uri text: a Uri containing "xaml" is
                    // loaded as given, and anything else is treated as a bare name under the theme
                    // folder. For example, "Slow.XAML" falls to the else branch and becomes
                    // ".../Slow.XAML.xaml".
                    if (Source.OriginalString.Contains("xaml"))
                    {
                        // Application.LoadComponent accepts only relative URIs. The loaded XAML
                        // must have a ResourceDictionary root for the key lookups below to work.
                        resourceDictionary = Application.LoadComponent(Source) as ResourceDictionary;
                    }
                    else
                    {
                        // Example: a Source whose text is "Default" becomes
                        // "/Client.Controls;component/Themes/TimeSpanManager/Default.xaml", a
                        // dictionary compiled into the Client.Controls assembly. The Uri is
                        // inserted through its string form.
                        string uriString = string.Format(@"/Client.Controls;component/Themes/TimeSpanManager/{0}.xaml", Source);
                        resourceDictionary = Application.LoadComponent(new Uri(uriString, UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    //展示消耗时间为0
                    if (CacheService.Current != null)
                    {
                        // The flag is read once per load. When CacheService.Current is null, the
                        // previous IsZero value (false for a new instance unless a caller set it)
                        // decides the branch for every key below.
                        IsZero = CacheService.Current.IsZero;
                    }
                    // The ResourceDictionary indexer returns null for a missing key instead of
                    // throwing, so the is-check below also serves as the existence test. A value
                    // of another type, such as a string or a Duration, is skipped the same way.
                    object keyTime12D6 = resourceDictionary["KeyTime12D6"];
                    if (keyTime12D6 is KeyTime)
                    {
                        // The zero check sits inside the type check, so zero mode only zeroes
                        // properties whose key exists in the dictionary as a KeyTime.
                        if (IsZero)
                        {
                            // TimeSpan.FromSeconds(0) converts implicitly to a TimeSpan-based
                            // KeyTime at zero, which places a keyframe using it at the start of
                            // its animation.
                            KeyTime12D6 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            // The unboxed KeyTime is stored as it is, so Uniform, Paced, Percent
                            // and TimeSpan key times from the dictionary all pass through
                            // unchanged.
                            KeyTime12D6 = (KeyTime)keyTime12D6;
                        }
                    }
                    
                    // Same lookup for "KeyTimeD18". Every block repeats this pattern and relies on
                    // the resource key, the registered property name and the wrapper name being
                    // spelled identically. A rename in one place leaves the property at its old
                    // value without any error.
                    object keyTimeD18 = resourceDictionary["KeyTimeD18"];
                    if (keyTimeD18 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD18 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD18 = (KeyTime)keyTimeD18;
                        }
                    }
                    
                    object keyTime5 = resourceDictionary["KeyTime5"];
                    if (keyTime5 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime5 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime5 = (KeyTime)keyTime5;
                        }
                    }
                    
                    object keyTime2 = resourceDictionary["KeyTime2"];
                    if (keyTime2 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime2 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime2 = (KeyTime)keyTime2;
                        }
                    }
                    
                    object keyTime3 = resourceDictionary["KeyTime3"];
                    if (keyTime3 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime3 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime3 = (KeyTime)keyTime3;
                        }
                    }
                    
                    // Blocks run in declaration order and each assigns through SetValue. Anything
                    // bound to these properties therefore sees them change one at a time during a
                    // single load, not all at once.
                    object keyTimeD16 = resourceDictionary["KeyTimeD16"];
                    if (keyTimeD16 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD16 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD16 = (KeyTime)keyTimeD16;
                        }
                    }
                    
                    object keyTime11 = resourceDictionary["KeyTime11"];
                    if (keyTime11 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime11 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime11 = (KeyTime)keyTime11;
                        }
                    }
                    
                    object keyTimeD14 = resourceDictionary["KeyTimeD14"];
                    if (keyTimeD14 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD14 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD14 = (KeyTime)keyTimeD14;
                        }
                    }
                    
                    object keyTimeD17 = resourceDictionary["KeyTimeD17"];
                    if (keyTimeD17 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD17 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD17 = (KeyTime)keyTimeD17;
                        }
                    }
                    
                    object keyTimeD12 = resourceDictionary["KeyTimeD12"];
                    if (keyTimeD12 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD12 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD12 = (KeyTime)keyTimeD12;
                        }
                    }
                    
                    // Keys are independent: a dictionary may define any subset of them, and the
                    // keys it omits keep the values from an earlier Source instead of being reset.
                    object keyTime9D6 = resourceDictionary["KeyTime9D6"];
                    if (keyTime9D6 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime9D6 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime9D6 = (KeyTime)keyTime9D6;
                        }
                    }
                    
                    object keyTime20 = resourceDictionary["KeyTime20"];
                    if (keyTime20 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime20 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime20 = (KeyTime)keyTime20;
                        }
                    }
                    
                    object keyTimeD11 = resourceDictionary["KeyTimeD11"];
                    if (keyTimeD11 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD11 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD11 = (KeyTime)keyTimeD11;
                        }
                    }
                    
                    object keyTimeD4 = resourceDictionary["KeyTimeD4"];
                    if (keyTimeD4 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD4 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD4 = (KeyTime)keyTimeD4;
                        }
                    }
                    
                    object keyTimeD5 = resourceDictionary["KeyTimeD5"];
                    if (keyTimeD5 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD5 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD5 = (KeyTime)keyTimeD5;
                        }
                    }
                    
                    object keyTimeD6 = resourceDictionary["KeyTimeD6"];
                    if (keyTimeD6 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD6 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD6 = (KeyTime)keyTimeD6;
                        }
                    }
                    
                    object keyTimeD7 = resourceDictionary["KeyTimeD7"];
                    if (keyTimeD7 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD7 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD7 = (KeyTime)keyTimeD7;
                        }
                    }
                    
                    // Adding a new key time needs four matching pieces: a wrapper, a registration
                    // below, a block like this one, and an entry with that key in each dictionary
                    // loaded through Source.
                    object keyTimeD1 = resourceDictionary["KeyTimeD1"];
                    if (keyTimeD1 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD1 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD1 = (KeyTime)keyTimeD1;
                        }
                    }
                    
                    object keyTimeD2 = resourceDictionary["KeyTimeD2"];
                    if (keyTimeD2 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD2 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD2 = (KeyTime)keyTimeD2;
                        }
                    }
                    
                    object keyTimeD3 = resourceDictionary["KeyTimeD3"];
                    if (keyTimeD3 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD3 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD3 = (KeyTime)keyTimeD3;
                        }
                    }
                    
                    object keyTimeD8 = resourceDictionary["KeyTimeD8"];
                    if (keyTimeD8 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD8 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD8 = (KeyTime)keyTimeD8;
                        }
                    }
                    
                    object keyTimeD9 = resourceDictionary["KeyTimeD9"];
                    if (keyTimeD9 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD9 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD9 = (KeyTime)keyTimeD9;
                        }
                    }
                    
                    object keyTime13D5 = resourceDictionary["KeyTime13D5"];
                    if (keyTime13D5 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime13D5 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime13D5 = (KeyTime)keyTime13D5;
                        }
                    }
                    
                    // When IsZero is true, this and every other key found as a KeyTime receive
                    // zero seconds, so all keyframes using these properties collapse to time zero.
                    object keyTimeZero = resourceDictionary["KeyTimeZero"];
                    if (keyTimeZero is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeZero = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeZero = (KeyTime)keyTimeZero;
                        }
                    }
                    
                    object keyTime10D5 = resourceDictionary["KeyTime10D5"];
                    if (keyTime10D5 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime10D5 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime10D5 = (KeyTime)keyTime10D5;
                        }
                    }
                    
                    object keyTimeD19 = resourceDictionary["KeyTimeD19"];
                    if (keyTimeD19 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD19 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD19 = (KeyTime)keyTimeD19;
                        }
                    }
                    
                    object keyTime1 = resourceDictionary["KeyTime1"];
                    if (keyTime1 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTime1 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTime1 = (KeyTime)keyTime1;
                        }
                    }
                    
                    object keyTimeD13 = resourceDictionary["KeyTimeD13"];
                    if (keyTimeD13 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD13 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD13 = (KeyTime)keyTimeD13;
                        }
                    }
                    
                    // Last lookup of the load. Nothing after it checks whether any key was found,
                    // so a dictionary with none of these keys leaves the object as it was apart
                    // from Source and IsZero.
                    object keyTimeD15 = resourceDictionary["KeyTimeD15"];
                    if (keyTimeD15 is KeyTime)
                    {
                        if (IsZero)
                        {
                            KeyTimeD15 = TimeSpan.FromSeconds(0);
                        }
                        else
                        {
                            KeyTimeD15 = (KeyTime)keyTimeD15;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registered with typeof(KeyTime) and metadata that carries only a null change callback.
        /// No default value is given, so WPF uses the type's default, and setting the value runs no
        /// code in this class.
        /// </summary>
        public static readonly DependencyProperty KeyTime12D6Property =
            DependencyProperty.Register("KeyTime12D6", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// These static fields are initialized when the type is first used, before any instance
        /// constructor runs, so the wrappers declared earlier in the class can use them.
        /// </summary>
        public static readonly DependencyProperty KeyTimeD18Property =
            DependencyProperty.Register("KeyTimeD18", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime5Property =
            DependencyProperty.Register("KeyTime5", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime2Property =
            DependencyProperty.Register("KeyTime2", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime3Property =
            DependencyProperty.Register("KeyTime3", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD16Property =
            DependencyProperty.Register("KeyTimeD16", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime11Property =
            DependencyProperty.Register("KeyTime11", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD14Property =
            DependencyProperty.Register("KeyTimeD14", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD17Property =
            DependencyProperty.Register("KeyTimeD17", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD12Property =
            DependencyProperty.Register("KeyTimeD12", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime9D6Property =
            DependencyProperty.Register("KeyTime9D6", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime20Property =
            DependencyProperty.Register("KeyTime20", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Register throws if the same name is registered twice for KeyTimeUnit, so each name
        /// string in this list has to be unique.
        /// </summary>
        public static readonly DependencyProperty KeyTimeD11Property =
            DependencyProperty.Register("KeyTimeD11", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD4Property =
            DependencyProperty.Register("KeyTimeD4", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD5Property =
            DependencyProperty.Register("KeyTimeD5", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD6Property =
            DependencyProperty.Register("KeyTimeD6", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD7Property =
            DependencyProperty.Register("KeyTimeD7", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD1Property =
            DependencyProperty.Register("KeyTimeD1", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD2Property =
            DependencyProperty.Register("KeyTimeD2", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD3Property =
            DependencyProperty.Register("KeyTimeD3", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD8Property =
            DependencyProperty.Register("KeyTimeD8", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD9Property =
            DependencyProperty.Register("KeyTimeD9", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime13D5Property =
            DependencyProperty.Register("KeyTime13D5", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// The registered name must match both the wrapper name KeyTimeZero and this field's name
        /// minus the Property suffix, because XAML locates the dependency property by that naming
        /// pattern.
        /// </summary>
        public static readonly DependencyProperty KeyTimeZeroProperty =
            DependencyProperty.Register("KeyTimeZero", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime10D5Property =
            DependencyProperty.Register("KeyTime10D5", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD19Property =
            DependencyProperty.Register("KeyTimeD19", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTime1Property =
            DependencyProperty.Register("KeyTime1", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty KeyTimeD13Property =
            DependencyProperty.Register("KeyTimeD13", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Last registration. Like the others, it has no coercion or validation callback, so any
        /// KeyTime value, including the zero value from zero mode, is accepted unchanged.
        /// </summary>
        public static readonly DependencyProperty KeyTimeD15Property =
            DependencyProperty.Register("KeyTimeD15", typeof(KeyTime), typeof(KeyTimeUnit),
                new PropertyMetadata((PropertyChangedCallback)null));
    }
}
