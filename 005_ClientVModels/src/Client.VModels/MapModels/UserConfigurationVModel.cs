/*
 * Bindable copy of a user's stored configuration. It holds login details, UI language, an image
 * switch with its opacity, theme and color choices with their option lists, a flag list, source
 * and target language codes, domain ids, a translate file path, an effect, a start location, a
 * double-language mode and an extension string. Each setter goes through SetProperty, so only a
 * different value, compared by default equality, notifies bindings.
 */
using Client.EntityModels.Enums;
using Client.EntityModels.Login;
using Prism.Mvvm;
using System.Collections.Generic;

namespace Client.MapModels
{
    public class UserConfigurationVModel : BindableBase
    {
        private string _UserName;
        private string _DesPassword;
        private bool _IsRemenbered;
        private bool _RecentLogin;
        private string _UILang;
        private bool _EnableTransImage;
        private double _ImageOpacity;
        private string _BigImagePath;
        private string _ThemeName;
        /// <summary>
        /// Themes, Colors and Flags are plain collections compared by reference. Editing them in
        /// place sends no PropertyChanged, so assign a new instance to refresh bindings.
        /// </summary>
        private List<string> _Themes;
        private string _ColorName;
        /// <summary>
        /// Keys use Dictionary's default string comparer, so "Blue" and "blue" are separate
        /// entries.
        /// </summary>
        private Dictionary<string, List<string>> _Colors;
        private List<string> _Flags;
        private string _SoureLangCode;
        private string _TargetLangCode;
        private string _DomainType;
        private string _MemoryDomainTypeID;
        private string _TranslateFilePath;
        private EffectType _EffectType;
        private LocationEnum _StartLocation;
        private DoubleLangEnum _DoubleLang;
        private string _ExtendInfo;
        public string UserName { get => _UserName; set => SetProperty(ref _UserName, value); }
        public string DesPassword { get => _DesPassword; set => SetProperty(ref _DesPassword, value); }
        public bool IsRemenbered { get => _IsRemenbered; set => SetProperty(ref _IsRemenbered, value); }
        public bool RecentLogin { get => _RecentLogin; set => SetProperty(ref _RecentLogin, value); }
        public string UILang { get => _UILang; set => SetProperty(ref _UILang, value); }
        public bool EnableTransImage { get => _EnableTransImage; set => SetProperty(ref _EnableTransImage, value); }
        /// <summary>
        /// No range check; any double, including one outside 0 to 1, is stored as given.
        /// </summary>
        public double ImageOpacity { get => _ImageOpacity; set => SetProperty(ref _ImageOpacity, value); }
        public string BigImagePath { get => _BigImagePath; set => SetProperty(ref _BigImagePath, value); }
        public string ThemeName { get => _ThemeName; set => SetProperty(ref _ThemeName, value); }
        public List<string> Themes { get => _Themes; set => SetProperty(ref _Themes, value); }
        public string ColorName { get => _ColorName; set => SetProperty(ref _ColorName, value); }
        public Dictionary<string, List<string>> Colors { get => _Colors; set => SetProperty(ref _Colors, value); }
        public List<string> Flags { get => _Flags; set => SetProperty(ref _Flags, value); }
        /// <summary>
        /// AutoMapper pairs members by name, so renaming SoureLangCode or IsRemenbered stops them
        /// matching the entity unless the map configures them explicitly.
        /// </summary>
        public string SoureLangCode { get => _SoureLangCode; set => SetProperty(ref _SoureLangCode, value); }
        public string TargetLangCode { get => _TargetLangCode; set => SetProperty(ref _TargetLangCode, value); }
        public string DomainType { get => _DomainType; set => SetProperty(ref _DomainType, value); }
        public string MemoryDomainTypeID { get => _MemoryDomainTypeID; set => SetProperty(ref _MemoryDomainTypeID, value); }
        public string TranslateFilePath { get => _TranslateFilePath; set => SetProperty(ref _TranslateFilePath, value); }
        public EffectType EffectType { get => _EffectType; set => SetProperty(ref _EffectType, value); }
        public LocationEnum StartLocation { get => _StartLocation; set => SetProperty(ref _StartLocation, value); }
        public DoubleLangEnum DoubleLang { get => _DoubleLang; set => SetProperty(ref _DoubleLang, value); }
        public string ExtendInfo { get => _ExtendInfo; set => SetProperty(ref _ExtendInfo, value); }
    }
}
