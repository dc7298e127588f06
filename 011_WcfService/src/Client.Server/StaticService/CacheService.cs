/*
 * A single static CurrentInfo holds the running client's settings, user, theme, domain and
 * file-translation state as plain settable properties, with no locking or change notification.
 * Readers therefore see only the value at the moment they read. STSHelper builds database paths
 * from ProjectName, Version, DomainType and DomainPathUnique, TimeSpanManager forwards IsZero
 * here, and PasswordViewModel writes User.Password.
 */
using System.Collections.Generic;
using Client.Basic;
using Client.EntityModels.Login;
using Client.MapModels;
using Core.ClientService.Model;
using Core.Model;

namespace Client.Service.StaticService
{
    /// <summary>
    /// The state of the running client that every part reads and sets.
    /// </summary>
    public static class CacheService
    {
        /// <summary>
        /// Current starts non-null. Assigning a new CurrentInfo swaps all state at once for later
        /// readers, while code still holding the old instance keeps seeing it.
        /// </summary>
        public static CurrentInfo Current { get; set; } = new CurrentInfo();
    }

    public class CurrentInfo
    {
        public string ProjectName { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// DomainType also feeds DomainPathUnique, which is rebuilt from it on every read, so
        /// changing DomainType moves the folders STSHelper uses.
        /// </summary>
        public DomainType DomainType { get; set; }

        /// <summary>
        /// The edition's folder under the local application data folder (log, local database, update).
        /// </summary>
        public string DomainPathUnique => "TELBEZO_" + DomainType;

        public CurrentViewProcess ViewProcess { get; set; }
        public bool IsDebug { get; set; }
        public bool IsPreView { get; set; }
        public bool IsNoServer { get; set; }
        public bool IsSepicalLang { get; set; }
        public string SepicalLang { get; set; }

        public UserInfoVModel User { get; set; }
        public bool IsShowGuide { get; set; }
        public bool ShowAdorner { get; set; }
        public TranslateMode TranslateMode { get; set; }
        /// <summary>
        /// Shared with TimeSpanManager.IsZero, which has no storage of its own.
        /// </summary>
        public bool IsZero { get; set; }
        public bool ExpandLang { get; set; }
        public bool IsTranslating { get; set; }

        public string ThemeName { get; set; }
        public string ColorName { get; set; }
        /// <summary>
        /// These lists stay null until assigned.
        /// </summary>
        public List<BrushModel> TmpBrushes { get; set; }
        public PaletteModel Palette { get; set; }
        public List<PaletteModel> AllPalettes { get; set; }
        public string ImagePath { get; set; }
        public double ImageOpacity { get; set; }
        public IconType IconType { get; set; }
        public object IIcon { get; set; }
        public object IIconM { get; set; }
        public object IIconA { get; set; }

        public List<Domain> AllDomains { get; set; }
        public int DVersionID { get; set; }
        public List<FlagInfoVModel> Flags { get; set; }
        public List<FlagInfoVModel> AllFlags { get; set; }
        public List<MenuInfoVModel> Menus { get; set; }

        public string TransFileName { get; set; }
        public TgtFileTypeForPdfOrImage TranslateSelectFileType { get; set; }
        public int? SplitPages { get; set; }
        public bool IsPDF { get; set; }
        public bool IsIMG { get; set; }

        public MenuInfoVModel MemoryLib { get; set; }
        public FileInfoVModel FileLib { get; set; }
        public bool IsShowWithMemory { get; set; }
        public string FindText { get; set; }
        public string ReplaceText { get; set; }
    }
}
