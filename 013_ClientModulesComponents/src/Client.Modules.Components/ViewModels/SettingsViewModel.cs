/*
 * Backs a settings dialog that edits the current user's stored configuration and live theme
 * colors. When the "SettingLoaded" message arrives, InitData loads the configuration, the slider
 * value, the attachment list and the editable brushes. GetThemeStyles then loads the theme and
 * palette lists. Commands built in InitCommand write changes back through LocalClientService and
 * broadcast them with MessageBase, mostly as "UpdateUserConfigrations" messages. Color edits are
 * written straight into the palette held in the application's first merged resource dictionary,
 * and TmpBrushModels keeps the loaded values so Cancel can restore them. Custom palettes can be
 * saved, deleted, exported to .telbezo files and imported back through the same save path.
 */
using Client.Common.Base;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.Controls.Themes;
using Client.EntityModels.Enums;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Modules.Components.Models;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Microsoft.Win32;
using Prism.Interactivity.InteractionRequest;
using Client.Basic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.IO;

namespace Client.Modules.Components.ViewModels
{
    public class SettingsViewModel : ViewModelBase, IInteractionRequestAware
    {
        private bool _IsShowAttched;
        private UserConfigVModel userConfig;
        private bool _IsCustomColor;
        private double _ImageOpactity;
        private ObservableCollection<BrushVModel> _Brushes;
        /// <summary>
        /// Holds the dialog's notification as ICallBackNotification so that CancelCommand can clear
        /// CallBackItems and OK/Cancel can set Confirmed on it.
        /// </summary>
        private ICallBackNotification _notification;

        public SensiorSetUIModel SensiorSetUIModel { get; set; }
        public BasicSetUIModel BasicSetUIModel { get; set; }

        private string _ColorName = "";

        public string ColorName
        {
            get { return _ColorName; }
            set
            {
                _ColorName = value;
                RaisePropertyChanged("ColorName");
            }
        }

        private string _CustomColorName = "Custom";

        public string CustomColorName
        {
            get { return _CustomColorName; }
            set
            {
                _CustomColorName = value;
                RaisePropertyChanged("CustomColorName");
            }
        }

        public RelayCommand ShowAttchedCommand { get; set; }
        public RelayCommand HideAttchedCommand { get; set; }
        public bool IsShowAttched
        {
            get { return _IsShowAttched; }
            set
            {
                _IsShowAttched = value;
                RaisePropertyChanged("IsShowAttched");
            }
        }

        /// <summary>
        /// One shared service instance used by most commands; GetThemeStyles, UpdateImageCommand
        /// and AddCustomColorCommand's callback use their own or this one as written.
        /// </summary>
        public LocalClientService LocalClientService = new LocalClientService();

        public UserConfigVModel UserConfig
        {
            get
            {
                return userConfig;
            }
            set
            {
                userConfig = value;
                RaisePropertyChanged("UserConfig");
            }
        }

        public bool IsCustomColor
        {
            get { return _IsCustomColor; }
            set
            {
                _IsCustomColor = value;
                RaisePropertyChanged("IsCustomColor");
            }
        }

        public double ImageOpacity
        {
            get { return _ImageOpactity; }
            set
            {
                _ImageOpactity = value;
                RaisePropertyChanged("ImageOpacity");
            }
        }

        public ObservableCollection<BrushVModel> Brushes
        {
            get { return _Brushes; }
            set
            {
                _Brushes = value;
                RaisePropertyChanged("Brushes");
            }
        }

        /// <summary>
        /// Snapshot of the brush values loaded by InitBrushes, kept separate from the editable
        /// Brushes so ResetColorCommand and ResetAllColorCommand can put the palette back to what
        /// was loaded.
        /// </summary>
        private List<BrushModel> TmpBrushModels { get; set; }

        /// <summary>
        /// Gives the brushes a fixed display order and fills in three optional entries that older
        /// palettes may lack. The 18 listed names receive indices 0 to 17 in the order written. For
        /// example, a list without ESSqureMenuEage gets ESMainColor 0, ESBlurColor 1, and a new
        /// ESSqureMenuEage 2 that copies ESMainColor's value, then ESCloseColor 3, and so on. Apart
        /// from ESSqureMenuEage, ESMFDarkTitle and ESMFDoubleNo, every listed name must already be
        /// in the list. Names not listed keep whatever Index they already carried before the final
        /// sort.
        /// </summary>
        private List<BrushVModel> SortBrush(List<BrushVModel> brushes)
        {
            int i = 0;
            brushes.FirstOrDefault(T => T.Name == "ESMainColor").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESBlurColor").Index = i++;

            // When the edge brush is absent it is added with ESMainColor's value, so a palette
            // saved without it still shows an editable entry.
            if (brushes.FirstOrDefault(T => T.Name == "ESSqureMenuEage") != null)
            {
                brushes.FirstOrDefault(T => T.Name == "ESSqureMenuEage").Index = i++;
            }
            else
            {
                brushes.Add(new BrushVModel
                {
                    Index = i++,
                    Name = "ESSqureMenuEage",
                    Value = brushes.FirstOrDefault(T => T.Name == "ESMainColor").Value
                });
            }
            brushes.FirstOrDefault(T => T.Name == "ESCloseColor").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESWindowHeaderBack").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESWindowNormalBack").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESWindowEnsureBack").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESWhiteText").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESText").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESMaskText").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESMFDarkBack").Index = i++;
            // A missing dark-title brush is seeded from ESMFDarkBack, which has already been
            // indexed just above.
            if (brushes.FirstOrDefault(T => T.Name == "ESMFDarkTitle") != null)
            {
                brushes.FirstOrDefault(T => T.Name == "ESMFDarkTitle").Index = i++;
            }
            else
            {
                brushes.Add(new BrushVModel
                {
                    Index = i++,
                    Name = "ESMFDarkTitle",
                    Value = brushes.FirstOrDefault(T => T.Name == "ESMFDarkBack").Value
                });
            }

            brushes.FirstOrDefault(T => T.Name == "ESMFSelectedBack").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESMFText").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESMFDarkText").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESMenuForground").Index = i++;
            brushes.FirstOrDefault(T => T.Name == "ESMenuOverBack").Index = i++;
            // A missing ESMFDoubleNo is seeded from ESMaskText's value.
            if (brushes.FirstOrDefault(T => T.Name == "ESMFDoubleNo") != null)
            {
                brushes.FirstOrDefault(T => T.Name == "ESMFDoubleNo").Index = i++;
            }
            else
            {
                brushes.Add(new BrushVModel
                {
                    Index = i++,
                    Name = "ESMFDoubleNo",
                    Value = brushes.FirstOrDefault(T => T.Name == "ESMaskText").Value
                });
            }

            // OrderBy returns a new list sorted by the indices just assigned; the caller wraps it
            // in the observable collection.
            return brushes.OrderBy(T => T.Index).ToList();

        }

        /// <summary>
        /// Loads the editable brushes for the checked theme style. If that style has a checked
        /// built-in color, its brushes come from GetColorBrushes as name/value pairs. Otherwise the
        /// user's custom palette list is read and the brushes of its checked entry are loaded. In
        /// both cases Brushes gets the sorted view models and TmpBrushModels gets the unsorted
        /// originals for resets. When no custom names come back, both properties keep their
        /// previous values.
        /// </summary>
        private void InitBrushes()
        {
            // A style marked IsChecked must exist in the result, because its StyleName and
            // ColorNames are read without a null check.
            var themeColors = LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType);
            string styleName = themeColors.FirstOrDefault(t => t.IsChecked)
                     .StyleName;

            string colorName = "";

            if (themeColors.FirstOrDefault(t => t.IsChecked).ColorNames.FirstOrDefault(T => T.IsChecked) != null)
            {
                colorName = themeColors.FirstOrDefault(t => t.IsChecked).ColorNames.FirstOrDefault(T => T.IsChecked).Name;
                var items = LocalClientService.GetColorBrushes(styleName, colorName);

                var brushes = items.Select(T => new BrushVModel { Name = T.Item1, Value = T.Item2 }).ToList();
                Brushes = new ObservableCollection<BrushVModel>(SortBrush(brushes));
                TmpBrushModels = items.Select(T => new BrushModel { Name = T.Item1, Value = T.Item2 }).ToList();
            }
            else
            {
                // The asynchronous name lookup is waited on synchronously through Result, so this
                // method stays synchronous for InitData and the refresh callbacks. An empty filter
                // list is passed here.
                var colorNames = LocalClientService.GetCustomColorNames(CacheService.Current.User.UserName.ToLower(), new List<PaletteModelVModel>()).Result;
                if (colorNames.Count != 0)
                {
                    // Relies on one of the returned custom names being marked checked whenever the
                    // list is non-empty.
                    colorName = colorNames.FirstOrDefault(T => T.IsChecked).Name;
                    var brushModels = LocalClientService.GetCustomBrushes(CacheService.Current.User.UserName.ToLower(), styleName, colorName);
                    var brushVModels = brushModels.Select(T => ExtendBrushModelMapper.MapEntityToVModel(T)).ToList();
                    Brushes = new ObservableCollection<BrushVModel>(SortBrush(brushVModels));
                    TmpBrushModels = brushModels;
                }
            }
        }

        /// <summary>
        /// Fills the dialog from the stored configuration each time the settings view is loaded. It
        /// must run before any command that reads UserConfiguration, because that property is only
        /// set here.
        /// </summary>
        protected void InitData()
        {
            base.LoadedAction();
            TranslateMode = CacheService.Current.TranslateMode;
            // The configuration is looked up by a predicate whose first argument is compared to
            // the lowercased user name, then mapped to the entity type the commands edit.
            UserConfiguration = UserConfigurationMapper.MapVmodelToEntity(LocalClientService.GetUserConfiguration((y, k) => y == CacheService.Current.User.UserName.ToLower()));
            ExportPath = UserConfiguration.TranslateFilePath;
            UserConfig = new UserConfigVModel
           {
               IsRemembered = UserConfiguration.IsRemenbered,
               EnableImage = UserConfiguration.EnableTransImage,
               Location = UserConfiguration.StartLocation
           };

            DomainUserInfo = new VersionModel
            {
                UILanguage = UserConfiguration.UILang,
                EnabledAni = (UserConfiguration.EffectType == EffectType.SpeedAni ? true : false)
            };
            // The stored opacity is scaled by 10 for the slider. For example, a stored 0.5 becomes
            // 5, and that value is also pushed to the slider through "UpdateSliderValue".
            ImageOpacity = UserConfiguration.ImageOpacity * 10;
            MessageBase.NotifyObject("UpdateSliderValue", ImageOpacity);
            InitBrushes();
            // Custom-color mode is switched off on every load, whatever state was left from the
            // previous opening.
            IsCustomColor = false;
            // Builds one AttchedModel for every name in the AttchedType enum, parsing each name
            // back into its enum value.
            AttchedList = new ObservableCollection<AttchedModel>(Enum.GetNames(typeof(AttchedType)).Select(t =>
            {
                AttchedModel am = new AttchedModel();
                am.Name = t;
                am.AttchedType = (AttchedType)Enum.Parse(typeof(AttchedType), t);
                return am;
            }));
            // The default selection is the member whose lowercased name is "snow"; First requires
            // such a member to exist in the enum.
            AttchedItem = AttchedList.First(T => T.Name.ToLower() == "snow");
        }

        private ObservableCollection<StyleToColorVModel> _Themes;
        private StyleToColorVModel _ThemeItem;
        private AttchedModel _AttchedItem;
        private ObservableCollection<AttchedModel> _AttchedList;
        public StyleToColorVModel ThemeItem
        {
            get
            {
                return _ThemeItem;
            }
            set
            {
                _ThemeItem = value;
                RaisePropertyChanged("ThemeItem");
            }
        }

        public ObservableCollection<AttchedModel> AttchedList
        {
            get
            {
                return _AttchedList;
            }
            set
            {
                _AttchedList = value;
                RaisePropertyChanged("AttchedList");
            }
        }
        public AttchedModel AttchedItem
        {
            get
            {
                return _AttchedItem;
            }
            set
            {
                _AttchedItem = value;
                RaisePropertyChanged("AttchedItem");
            }
        }
        public ObservableCollection<StyleToColorVModel> Themes
        {
            get
            {
                return _Themes;
            }
            set
            {
                _Themes = value;
                RaisePropertyChanged("Themes");
            }
        }

        private PaletteModelVModel _PaletteItem;
        public PaletteModelVModel PaletteItem
        {
            get { return _PaletteItem; }
            set
            {
                _PaletteItem = value;
                RaisePropertyChanged("PaletteItem");
            }
        }

        private ObservableCollection<PaletteModelVModel> _PaletteLists = new ObservableCollection<PaletteModelVModel>();
        public ObservableCollection<PaletteModelVModel> PaletteLists
        {
            get { return _PaletteLists; }
            set
            {
                _PaletteLists = value;
                RaisePropertyChanged("PaletteLists");
            }
        }

        public UserConfiguration UserConfiguration { get; set; }

        private VersionModel _DomainUserInfo;
        public VersionModel DomainUserInfo
        {
            get
            {
                return _DomainUserInfo;
            }
            set
            {
                _DomainUserInfo = value;
                RaisePropertyChanged("DomainUserInfo");
            }
        }

        private string _ExportPath;
        public string ExportPath
        {
            get
            {
                return _ExportPath;
            }
            set
            {
                _ExportPath = value;
                RaisePropertyChanged("ExportPath");
            }
        }

        private TranslateMode? _TranslateMode;
        public TranslateMode? TranslateMode
        {
            get
            {
                return _TranslateMode;
            }
            set
            {
                _TranslateMode = value;
                RaisePropertyChanged("TranslateMode");
            }
        }

        public RelayCommand OKCommand { get; private set; }

        public RelayCommand CancelCommand { get; private set; }
        public RelayCommand UpdateImageCommand { get; set; }
        public RelayCommand OpacityChangedCommand { get; set; }
        public RelayCommand ColorChangedCommand { get; set; }
        public RelayCommand ResetColorCommand { get; set; }
        public RelayCommand ResetAllColorCommand { get; set; }
        public RelayCommand AddCustomColorCommand { get; set; }
        public RelayCommand SaveThemeColorCommand { get; set; }
        public RelayCommand DeleteCurrentColorCommand { get; set; }
        public Action FinishInteraction { get; set; }

        /// <summary>
        /// The setter casts to ICallBackNotification, so the interaction request must supply a
        /// notification implementing that interface or the cast throws.
        /// </summary>
        public INotification Notification
        {
            get
            {
                return _notification;
            }

            set
            {
                SetProperty(ref _notification, (ICallBackNotification)value);
            }
        }

        /// <summary>
        /// Raised by ShowThemeColorCommand to open the theme color settings as a nested
        /// interaction.
        /// </summary>
        public InteractionRequest<ICallBackNotification> CallThemeColorSettingsRequest { get; set; }
        public RelayCommand ChangeThemeColorCommand { get; set; }
        public RelayCommand LocationCommand { get; set; }

        private RelayCommand _ChangePathCommand;
        public RelayCommand ChangePathCommand
        {
            get { return _ChangePathCommand; }
            set
            {
                _ChangePathCommand = value;
                RaisePropertyChanged("ChangePathCommand");
            }
        }
        public RelayCommand ChangeThemeCommand { get; set; }
        public RelayCommand ChangeUILangCommand { get; set; }
        public RelayCommand ExportTelbezoColorFileCommand { get; set; }
        public RelayCommand OpenTelbezoColorFileCommand { get; set; }
        public RelayCommand SetTranslateModeCommand { get; set; }
        public RelayCommand ShowThemeColorCommand { get; set; }
        public RelayCommand EnableIsImageCommand { get; set; }
        public RelayCommand HandleAniEnableCommand { get; set; }
        public RelayCommand HandleShowAdornerCommand { get; set; }

        /// <summary>
        /// Commands are created eagerly, while the data they act on is filled in only when
        /// "SettingLoaded" arrives.
        /// </summary>
        public SettingsViewModel()
        {
            UserConfig = new UserConfigVModel();
            BasicSetUIModel = new BasicSetUIModel();
            SensiorSetUIModel = new SensiorSetUIModel();
            CallThemeColorSettingsRequest = new InteractionRequest<ICallBackNotification>();
            // InitData runs first and synchronously; GetThemeStyles is awaited afterwards because
            // it reloads Themes and PaletteLists, which ChangeThemeColorCommand and
            // DeleteCurrentColorCommand read.
            MessageReceiver.MessageReceive(this, "SettingLoaded", async (data) =>
            {
                this.InitData();
                await GetThemeStyles();
            });
            InitCommand();
        }


        /// <summary>
        /// Reloads the theme list and the user's palette list on a thread-pool task, so the
        /// property setters here run off the caller's thread.
        /// </summary>
        public Task GetThemeStyles()
        {
            return Task.Run(async () =>
            {
                LocalClientService localClientService = new LocalClientService();
                Themes = new ObservableCollection<StyleToColorVModel>(localClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType));

                // The palette list is built from the checked style's color names that either match
                // the current domain type name or sit past position 7 in that style's list.
                // GetCustomColorNames combines them with the user's custom names.
                var colorNames = await localClientService.GetCustomColorNames(CacheService.Current.User.UserName.ToLower(), Themes.FirstOrDefault(t => t.IsChecked).ColorNames.Where(T => T.Name == CacheService.Current.DomainType.ToString()
                    || Themes.FirstOrDefault(t => t.IsChecked).ColorNames.IndexOf(T) > 7).ToList());
                PaletteLists = new ObservableCollection<PaletteModelVModel>(colorNames);

                // ColorName and CustomColorName are only updated when some palette entry is
                // checked; otherwise they keep their earlier values.
                if (PaletteLists.FirstOrDefault(T => T.IsChecked) != null)
                {
                    CustomColorName = ColorName = PaletteLists.FirstOrDefault(T => T.IsChecked).Name;
                }
            });
        }
        private void InitCommand()
        {
            // Parses the command argument as a TranslateMode name and does nothing when the cached
            // mode already equals it. Otherwise it updates the bound property and saves the mode
            // into the user's configuration.
            SetTranslateModeCommand = new RelayCommand((obj) =>
            {
                TranslateMode tt = (TranslateMode)Enum.Parse(typeof(TranslateMode), obj.ToString());
                if (CacheService.Current.TranslateMode == tt)
                {
                    return;
                }
                var userConfigure = LocalClientService.GetUserConfiguration((Y, K) => Y.ToLower() == CacheService.Current.User.UserName.ToLower());
                TranslateMode = tt;
                LocalClientService.SaveTranslateMode(userConfigure, tt);
            });
            ShowAttchedCommand = new RelayCommand(() => IsShowAttched = true);
            HideAttchedCommand = new RelayCommand(() => IsShowAttched = false);
            // The first palette entry cannot be deleted. Any other color is removed after
            // confirmation, and the dialog then switches to that first entry through
            // ChangeThemeColorCommand. That command is assigned later in InitCommand, which works
            // because the lambda reads it only when it runs.
            DeleteCurrentColorCommand = new RelayCommand(() =>
            {
                // The first entry of PaletteLists is the reference entry; trying to delete it only
                // shows an information message.
                if (ColorName == PaletteLists.First().Name)
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_DontDeleteColor);
                    return;
                }
                MessageBase.Confirm(LanguageManager.Lang.StringMsg_EnsureDeleteColor + " " + ColorName + "?", () =>
                {
                    LocalClientService.DeleteColorBrushes(CacheService.Current.User.UserName.ToLower(),
                    CacheService.Current.ThemeName, ColorName);
                var pm = PaletteLists.First();
                ChangeThemeColorCommand.Execute(pm);
            }, null, true);
            });
            // Exports the palette currently applied, not the Brushes list. Every Color-typed
            // property of Pallette is read by reflection into a name/value pair, using Color's
            // string form. The pairs are then written to the chosen .telbezo file.
            ExportTelbezoColorFileCommand = new RelayCommand(() =>
            {
                // The suggested file name is the current custom color name.
                var fileDialog = new SaveFileDialog { Filter = "(" + LanguageManager.Lang.StringLabel_TELBEZOFile + ") | *.telbezo;", RestoreDirectory = true, FileName = CustomColorName };
                var isSave = fileDialog.ShowDialog();
                if (isSave == true)
                {
                    PaletteManager PaletteManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;
                    var PalletteModels = typeof(Pallette).GetProperties().Where(p => p.PropertyType == typeof(Color)).Select(T => new BrushModel
                    {
                        Name = T.Name,
                        Value = T.GetValue(PaletteManager.Pallette).ToString()
                    }).ToList();
                    var result = LocalClientService.BuildTelbezoColorFile(fileDialog.FileName, PalletteModels);
                    if (!result)
                    {
                        MessageBase.Info(LanguageManager.Lang.StringMsg_SaveFailed);
                    }
                }
            });

            // Imports a .telbezo file and hands it to SaveThemeColorCommand as a three-item list:
            // a marker, the file name without extension as the color name, and the loaded brushes.
            // Nothing happens when the dialog is cancelled or the file yields null.
            OpenTelbezoColorFileCommand = new RelayCommand(() =>
            {
                var result = LocalClientService.ShowOpenColorFileDirectory();
                if (result.Item1 == true)
                {
                    var brushModels = LocalClientService.LoadTelbezoColorFile(result.Item2);
                    if (brushModels != null)
                    {
                        SaveThemeColorCommand.Execute(new List<object> { "Import", Path.GetFileNameWithoutExtension(result.Item2), brushModels });
                    }
                }
            });
            // Saves the current brushes, or imported ones, under a color name after asking the
            // user. A plain argument uses CustomColorName. A List<object> from the import path
            // supplies the name at index 1 and the brushes at index 2. Both paths end in
            // AddCustomColorCommand, given either the name or a one-entry dictionary of name to
            // brushes.
            SaveThemeColorCommand = new RelayCommand(async (obj) =>
            {
                var js = obj.ToString();
                bool isImport = false;
                string colorName = CustomColorName;
                List<BrushModel> brushes = null;
                if (obj is List<object> sourceObj)
                {
                    colorName = sourceObj[1].ToString();
                    brushes = sourceObj[2] as List<BrushModel>;
                    isImport = true;
                }
                // A blank or whitespace name stops the save with a message before any service
                // call.
                if (string.IsNullOrWhiteSpace(colorName))
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_SaveColorNullName);
                    return;
                }

                // This local Themes hides the property, so the lookup here does not replace the
                // bound list.
                var Themes = new ObservableCollection<StyleToColorVModel>(LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType));

                // Same palette filter as GetThemeStyles but with a position threshold of 5, used
                // only to check whether the name is already taken.
                var colorNames = await LocalClientService.GetCustomColorNames(CacheService.Current.User.UserName.ToLower(), Themes.FirstOrDefault(t => t.IsChecked).ColorNames.Where(T => T.Name == CacheService.Current.DomainType.ToString()
                     || Themes.FirstOrDefault(t => t.IsChecked).ColorNames.IndexOf(T) > 5).ToList());
                var paletteLists = new ObservableCollection<PaletteModelVModel>(colorNames);

                // True when no palette entry has this name, which leads to the "save as new"
                // confirmation; false leads to the replace branch.
                var hasBrushName = !paletteLists.Any(T => T.Name == colorName);

                if (hasBrushName)
                {
                    MessageBase.Confirm(LanguageManager.Lang.StringMsg_EnsureSaveColorName + " " + colorName + "？",
                        () =>
                        {
                            //isImport 是为了使用导入主题色的key,value;
                            if (isImport)
                            {
                                var tmDictionary = new Dictionary<string, List<BrushModel>>();
                                tmDictionary.Add(colorName, brushes);
                                AddCustomColorCommand.Execute(tmDictionary);
                            }
                            else
                            {
                                AddCustomColorCommand.Execute(colorName);
                            }
                        },
                        () => { }, true);
                }
                else
                {
                    // Overwriting the checked palette is refused when that palette is not custom.
                    // Other existing names, custom or not, go on to the replace confirmation.
                    if (paletteLists.FirstOrDefault(t => t.IsChecked).Name == colorName)
                    {
                        if (!paletteLists.FirstOrDefault(t => t.IsChecked).IsCustom)
                        {
                            MessageBase.Info(LanguageManager.Lang.StringMsg_DontChangeDefaultColorName);
                            return;
                        }
                    }

                    MessageBase.Confirm(LanguageManager.Lang.StringMsg_HasExistsColorName + " " + colorName +
                        LanguageManager.Lang.StringMsg_EnsureReplace,
                       () =>
                       {
                           //isImport 是为了使用导入主题色的key,value;
                           if (isImport)
                           {
                               var tmDictionary = new Dictionary<string, List<BrushModel>>();
                               tmDictionary.Add(colorName, brushes);
                               AddCustomColorCommand.Execute(tmDictionary);
                           }
                           else
                           {
                               AddCustomColorCommand.Execute(colorName);
                           }
                       },
                       () => { }, true);
                }
            });

            // Persists a custom palette and then applies it. A string argument saves the live
            // Brushes under that name. A dictionary from the import path supplies its first key as
            // the name and its brush list converted to view models. After SetCustomColors
            // finishes, a "SetThemeColor" message carries a callback and a tuple of theme name,
            // color name and true.
            AddCustomColorCommand = new RelayCommand(async (obj) =>
            {
                var customName = obj.ToString();
                // This local copy hides the Brushes property so the import branch can swap in
                // other brushes without touching the bound collection.
                var Brushes = this.Brushes;
                //用于导入主题色时使用
                if (obj is Dictionary<string, List<BrushModel>> tempDictionaty)
                {
                    customName = tempDictionaty.Keys.First();
                    Brushes = new ObservableCollection<BrushVModel>(tempDictionaty[customName].Select(T => ExtendBrushModelMapper.MapEntityToVModel(T)));
                }
                await LocalClientService.SetCustomColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.ThemeName, customName, Brushes.Select(T => ExtendBrushModelMapper.MapVmodelToEntity(T)).ToList());
                // The callback rebuilds the configuration with the new color and the full
                // color-name list of the current style, publishes it, reloads themes and brushes,
                // and leaves custom-color mode.
                MessageBase.NotifyCallBack("SetThemeColor", async () =>
                {
                    var config = UserConfigurationMapper.MapVmodelToEntity(LocalClientService.GetUserConfiguration((y, k) => y == CacheService.Current.User.UserName.ToLower()));
                    config.ThemeName = CacheService.Current.ThemeName;
                    config.ColorName = customName;
                    var Themes = LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType);
                    config.Colors[CacheService.Current.ThemeName] = Themes.First(t => t.StyleName == CacheService.Current.ThemeName).ColorNames.Select(t => t.Name).ToList();
                    MessageBase.NotifyObject("UpdateUserConfigrations", config);
                    await GetThemeStyles();
                    InitBrushes();
                    IsCustomColor = false;
                }, (CacheService.Current.ThemeName, customName, true));
            });
            // Puts one brush back to the value captured in TmpBrushModels by writing it into the
            // matching Pallette property by name. A brush with no captured value is left as it is.
            ResetColorCommand = new RelayCommand((obj) =>
            {
                var model = obj as BrushVModel;
                PaletteManager styleManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;

                var propertyInfo = typeof(Pallette).GetProperties().FirstOrDefault(T => T.Name == model.Name);
                var tmpBrush = TmpBrushModels.FirstOrDefault(T => T.Name == model.Name);
                if (tmpBrush == null)
                {
                    return;
                }
                propertyInfo.SetValue(styleManager.Pallette, (Color)ColorConverter.ConvertFromString(tmpBrush.Value));
            });

            // Writes every captured brush value back into the live palette. CancelCommand runs
            // this so color edits made in the dialog are undone.
            ResetAllColorCommand = new RelayCommand(() =>
            {
                TmpBrushModels.ForEach(model =>
                {
                    PaletteManager styleManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;

                    var propertyInfo = typeof(Pallette).GetProperties().FirstOrDefault(T => T.Name == model.Name);
                    // Each captured name must match a Pallette property, and each value must be a
                    // string ColorConverter can parse.
                    propertyInfo.SetValue(styleManager.Pallette, (Color)ColorConverter.ConvertFromString(model.Value));
                });
            });

            // Live preview: the edited brush's string value is parsed to a Color and written into
            // the Pallette property of the same name, so the change shows at once without saving.
            ColorChangedCommand = new RelayCommand((obj) =>
            {
                PaletteManager styleManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;
                var model = obj as BrushVModel;
                var propertyInfo = typeof(Pallette).GetProperties().FirstOrDefault(T => T.Name == model.Name);
                propertyInfo.SetValue(styleManager.Pallette, (Color)ColorConverter.ConvertFromString(model.Value));
            });
            OpacityChangedCommand = new RelayCommand((obj) =>
            {
                // The slider argument is scaled by 10 in the same way as in InitData; for example
                // "0.3" becomes 3.
                ImageOpacity = double.Parse(obj.ToString()) * 10;
            });

            // Lets the user pick a background image, stores its path in the cache and the
            // configuration, and tells the main window through "UpdateUserConfigrations". The
            // callback then copies the path into this dialog's UserConfiguration.
            UpdateImageCommand = new RelayCommand(() =>
            {
                var result = ShowDirectory();
                if (result.Item1 == true)
                {
                    CacheService.Current.ImagePath = result.Item2;

                    PaletteManager styleManager = Application.Current.Resources.MergedDictionaries[0]["paletteManager"] as PaletteManager;

                    // The palette's IsImage is only touched when transparent images are enabled,
                    // and it ends up true.
                    if (UserConfiguration.EnableTransImage)
                    {
                        styleManager.IsImage = !UserConfiguration.EnableTransImage;
                        styleManager.IsImage = true;
                    }

                    //修改配置文件并向主窗体发送对应的消息
                    LocalClientService localClientService = new LocalClientService();
                    var userConfigInfo = localClientService.GetUserConfiguration((y, k) => y == CacheService.Current.User.UserName.ToLower());
                    userConfigInfo.BigImagePath = CacheService.Current.ImagePath;
                    MessageBase.NotifyCallBack("UpdateUserConfigrations", () =>
                    {
                        UserConfiguration.BigImagePath = CacheService.Current.ImagePath;
                    }, userConfigInfo);
                }
            });

            // Opens the nested theme color dialog titled with the settings label; its confirm
            // action is empty.
            ShowThemeColorCommand = new RelayCommand(() =>
            {
                var title = LanguageManager.Lang.StringMenu_Settings;
                CallThemeColorSettingsRequest.Raise(
                    new CallBackNotification { Title = title },
                    r =>
                    {
                        ((IConfirmation)r).Confirmed.TrueAction(() =>
                        {
                        });
                    });
            });

            // Acts only when the checkbox value differs from the stored flag. It updates the flag,
            // then after the configuration message the callback applies the setting and sends
            // "UpdateUserImageTransparent".
            EnableIsImageCommand = new RelayCommand(() =>
            {
                if (UserConfiguration.EnableTransImage != UserConfig.EnableImage)
                {
                    UserConfiguration.EnableTransImage = UserConfig.EnableImage;
                    //修改配置文件并向主窗体发送对应的消息
                    MessageBase.NotifyCallBack("UpdateUserConfigrations", () =>
                    {
                        LocalClientService.EnableIsImage(UserConfig.EnableImage);
                        MessageBase.Notify("UpdateUserImageTransparent", "");
                    }, UserConfiguration);
                }
            });

            // Parses the argument as a bool into the cache, then saves the configuration through
            // SaveExtend.
            HandleShowAdornerCommand = new RelayCommand((obj) =>
            {
                CacheService.Current.ShowAdorner = bool.Parse(obj.ToString());
                LocalClientService.SaveExtend(UserConfiguration, true);
            });

            // The argument is a bool string. Its requested value is compared with the stored
            // effect as an integer: 0 when true, 3 when false. For example, "True" with a stored 3
            // differs, so the effect becomes SpeedAni; "True" with a stored 0 does nothing.
            HandleAniEnableCommand = new RelayCommand((obj) =>
            {
                if ((int)UserConfiguration.EffectType != (bool.Parse(obj.ToString()) ? 0 : 3))
                {
                    UserConfiguration.EffectType = bool.Parse(obj.ToString()) ? EffectType.SpeedAni : EffectType.NoAni;
                    MessageBase.NotifyCallBack("UpdateUserConfigrations", () =>
                    {
                        // Both the shared time-span flag and the service's time-span setting
                        // follow whether the new effect's numeric value is nonzero; the two
                        // messages then let listening views refresh their animations.
                        TimeSpanManager.TimeManger.IsZero = (uint)UserConfiguration.EffectType != 0;
                        LocalClientService.ChangeTimeSpan((uint)UserConfiguration.EffectType != 0);
                        MessageBase.Notify("HandleRepeatAni", "");
                        MessageBase.Notify("UpdateAniEnabled", "");
                    }, UserConfiguration);
                }
            });

            // On a new path, the configuration, the bound ExportPath and UserConfig.ExportPath are
            // all set in one chained assignment before the configuration is broadcast.
            ChangePathCommand = new RelayCommand((obj) =>
            {
                if (UserConfiguration.TranslateFilePath != obj.ToString())
                {
                    UserConfiguration.TranslateFilePath = ExportPath = UserConfig.ExportPath = obj.ToString();
                    MessageBase.NotifyObject("UpdateUserConfigrations", UserConfiguration);
                }
            });

            // Marks the interaction confirmed and closes it; the second lambda lets the command
            // always execute.
            OKCommand = new RelayCommand(() =>
            {
                ((IConfirmation)this._notification).Confirmed = true;
                FinishInteraction?.Invoke();
            }, () =>
            {
                return true;
            });

            // Reverts live color edits first, then clears the callback items and marks the
            // interaction unconfirmed before closing, so the caller sees no result.
            CancelCommand = new RelayCommand(() =>
            {
                ResetAllColorCommand.Execute(null);
                _notification.CallBackItems = null;
                ((IConfirmation)this._notification).Confirmed = false;
                FinishInteraction?.Invoke();
            });

            // Parses the argument as a LocationEnum name and does nothing if it matches the stored
            // start location. Otherwise it stores the value and, in the configuration callback,
            // mirrors it into UserConfig for the binding.
            LocationCommand = new RelayCommand((obj) =>
            {
                var location = obj.ToString();
                if (UserConfiguration.StartLocation != (LocationEnum)Enum.Parse(typeof(LocationEnum), location.ToString()))
                {
                    UserConfiguration.StartLocation = (LocationEnum)Enum.Parse(typeof(LocationEnum), location.ToString());
                    MessageBase.NotifyCallBack("UpdateUserConfigrations", () =>
                    {
                        UserConfig.Location = UserConfiguration.StartLocation;
                    }, UserConfiguration);
                }
            });

            // Switches to another palette of the checked theme style. Nothing happens when both
            // the theme and the color already match the configuration. Otherwise a "SetThemeColor"
            // message carries a tuple of theme, color and the model's IsCustom flag, plus a
            // callback. The callback stores the choice, rebuilds the color-name list for the
            // current theme, broadcasts the configuration and reloads themes and brushes.
            ChangeThemeColorCommand = new RelayCommand((obj) =>
            {
                var model = obj as PaletteModelVModel;
                var themeName = Themes.FirstOrDefault(t => t.IsChecked).StyleName;
                var colorName = model.Name;
                if (UserConfiguration.ThemeName != themeName || UserConfiguration.ColorName != colorName)
                {
                    MessageBase.NotifyCallBack("SetThemeColor", async () =>
                    {
                        UserConfiguration.ThemeName = themeName;
                        UserConfiguration.ColorName = colorName;
                        Themes = new ObservableCollection<StyleToColorVModel>(LocalClientService.GetCurrentThemeColors(CacheService.Current.User.UserName.ToLower(), CacheService.Current.DomainType));
                        var colorNames = await LocalClientService.GetCustomColorNames(CacheService.Current.User.UserName.ToLower(), Themes.FirstOrDefault(t => t.IsChecked).ColorNames.Where(T => T.Name == CacheService.Current.DomainType.ToString()
                            || Themes.FirstOrDefault(t => t.IsChecked).ColorNames.IndexOf(T) > 5).ToList());
                        UserConfiguration.Colors[CacheService.Current.ThemeName] = colorNames.Select(p => p.Name).ToList();
                        MessageBase.NotifyObject("UpdateUserConfigrations", UserConfiguration);
                        ColorName = model.Name;
                        // CustomColorName falls back to an empty string when the model has no
                        // name.
                        CustomColorName = ColorName ?? "";
                        await GetThemeStyles();
                        InitBrushes();
                    }, (themeName, colorName, model.IsCustom));
                }
            });

            // The argument's StyleName is held in a variable called colorName; it also becomes
            // CustomColorName even when the theme does not change.
            ChangeThemeCommand = new RelayCommand((obj) =>
            {
                StyleToColorVModel model = obj as StyleToColorVModel;
                string colorName = model.StyleName;
                CustomColorName = colorName ?? "";
                if (UserConfiguration.ThemeName != colorName)
                {
                    // The callback reloads theme lists and brushes before recording the new theme
                    // name and broadcasting the configuration.
                    MessageBase.NotifyCallBack("SetTheme", async () =>
                    {
                        await GetThemeStyles();
                        InitBrushes();
                        UserConfiguration.ThemeName = colorName;
                        MessageBase.NotifyObject("UpdateUserConfigrations", UserConfiguration);
                    }, colorName);
                }
            });
            // Stores a new UI language and sends it with "UpdateLangMenus"; its callback then
            // broadcasts the updated configuration.
            ChangeUILangCommand = new RelayCommand((obj) =>
            {
                if (UserConfiguration.UILang != obj.ToString())
                {
                    UserConfiguration.UILang = obj.ToString();
                    MessageBase.NotifyCallBack("UpdateLangMenus", () =>
                    {
                        MessageBase.NotifyObject("UpdateUserConfigrations", UserConfiguration);
                    }, UserConfiguration.UILang);
                }
            });
        }


        /// <summary>
        /// Copies the remember flag from the bound model into the configuration and broadcasts it,
        /// only when the two differ.
        /// </summary>
        public void UpdateUserConfig()
        {
            if (UserConfiguration.IsRemenbered != UserConfig.IsRemembered)
            {
                UserConfiguration.IsRemenbered = UserConfig.IsRemembered;
                MessageBase.NotifyObject("UpdateUserConfigrations", UserConfiguration);
            }
        }

        #region 选择图片
        /// <summary>
        /// Shows an image file picker and returns the dialog result together with the selected file
        /// name; callers act only when the result is true.
        /// </summary>
        internal static (bool?, string) ShowDirectory()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "(" + LanguageManager.Lang.StringLabel_ImageFile + ") | *.png; *.jpg; *.bmp; *.jpeg; *.gif" };
            var r = openFileDialog.ShowDialog();
            return (r, openFileDialog.FileName);
        }
        #endregion
    }
}
