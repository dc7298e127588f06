/*
 * Holds user-interface label texts for one partial piece of LangUnit, each as a public String
 * property backed by the WPF dependency property system that LangUnit inherits from
 * DependencyObject. Every property is a thin wrapper: the getter reads the value stored under a
 * matching identifier named with a Property suffix through GetValue and casts it to String, and
 * the setter writes it back through SetValue. No text is kept in ordinary fields, so all state
 * lives in the instance's property store. Bindings whose source is one of these labels are
 * notified of changes by the property system itself, with no INotifyPropertyChanged code needed
 * here.
 */
namespace Client.Basic
{
    using System;
    using System.Windows;

    public partial class LangUnit : DependencyObject
    {
        #region   Parts

        /// <summary>
        /// Each property in this region has the same shape: a public String whose getter and setter
        /// only forward to the property system through the identifier of the same name plus
        /// Property. Because nothing is cached in a field, the text a caller reads is whatever the
        /// property system currently holds, and each LangUnit instance holds its own separate set
        /// of labels.
        /// </summary>
        public String StringLabel_ConverterXlsx
        {
            // GetValue returns object, so the result is cast back to String: a stored null comes
            // back as null without error, but a stored value of any other type would throw
            // InvalidCastException at this cast.
            get => (String)GetValue(StringLabel_ConverterXlsxProperty);
            // SetValue stores a local value, which outranks style and default values when the
            // effective value is worked out. Assigning null still stores a local value; that
            // differs from ClearValue, which removes the local value and lets lower-priority
            // sources apply again.
            set => SetValue(StringLabel_ConverterXlsxProperty, value);
        }

        public String StringLabel_Cool
        {
            // Because LangUnit derives from DependencyObject, GetValue checks that the caller is
            // on the thread that created this instance. A read from a worker thread throws
            // InvalidOperationException, so background code must go through the dispatcher first.
            get => (String)GetValue(StringLabel_CoolProperty);
            // Bindings and XAML write dependency properties through SetValue directly and skip
            // this wrapper, so any extra logic added to a setter like this one would run only when
            // C# code assigns the property by name.
            set => SetValue(StringLabel_CoolProperty, value);
        }

        public String StringLabel_Count
        {
            get => (String)GetValue(StringLabel_CountProperty);
            // When the new text equals the current text, the property system treats the assignment
            // as no change and raises no notification. Strings are compared by value, so setting a
            // freshly built "abc" over an existing "abc" refreshes nothing bound to this label.
            set => SetValue(StringLabel_CountProperty, value);
        }

        /// <summary>
        /// Labels are independent of one another. Setting this one leaves StringLabel_Count
        /// untouched even though the names share a prefix, because each wrapper addresses only its
        /// own identifier.
        /// </summary>
        public String StringLabel_CountToMemory
        {
            get => (String)GetValue(StringLabel_CountToMemoryProperty);
            set => SetValue(StringLabel_CountToMemoryProperty, value);
        }

        public String StringLabel_TELBEZOFile
        {
            get => (String)GetValue(StringLabel_TELBEZOFileProperty);
            set => SetValue(StringLabel_TELBEZOFileProperty, value);
        }

        /// <summary>
        /// The getter hands back the stored String reference. Since String is immutable, a caller
        /// can change the label only through the setter, and that is the path that lets the
        /// property system notice the change.
        /// </summary>
        public String StringLabel_CurrentRemain
        {
            get => (String)GetValue(StringLabel_CurrentRemainProperty);
            set => SetValue(StringLabel_CurrentRemainProperty, value);
        }

        public String StringLabel_CustomColor
        {
            get => (String)GetValue(StringLabel_CustomColorProperty);
            set => SetValue(StringLabel_CustomColorProperty, value);
        }

        public String StringLabel_CustomDateRange
        {
            get => (String)GetValue(StringLabel_CustomDateRangeProperty);
            set => SetValue(StringLabel_CustomDateRangeProperty, value);
        }

        public String StringLabel_CustomLocation
        {
            get => (String)GetValue(StringLabel_CustomLocationProperty);
            set => SetValue(StringLabel_CustomLocationProperty, value);
        }

        /// <summary>
        /// The setter is public, so any code holding this LangUnit can overwrite the label. The
        /// wrapper adds no guard, and the last SetValue wins.
        /// </summary>
        public String StringLabel_Delete
        {
            get => (String)GetValue(StringLabel_DeleteProperty);
            set => SetValue(StringLabel_DeleteProperty, value);
        }

        public String StringLabel_DeleteCurrentColor
        {
            get => (String)GetValue(StringLabel_DeleteCurrentColorProperty);
            set => SetValue(StringLabel_DeleteCurrentColorProperty, value);
        }
        /// <summary>
        /// Reading goes through the instance's value store rather than a field. Code that reads the
        /// same label many times in a tight loop can keep the String in a local variable instead.
        /// </summary>
        public String StringLabel_Display
        {
            get => (String)GetValue(StringLabel_DisplayProperty);
            set => SetValue(StringLabel_DisplayProperty, value);
        }
        public String StringLabel_Doc
        {
            get => (String)GetValue(StringLabel_DocProperty);
            set => SetValue(StringLabel_DocProperty, value);
        }

        public String StringLabel_Done
        {
            get => (String)GetValue(StringLabel_DoneProperty);
            set => SetValue(StringLabel_DoneProperty, value);
        }

        /// <summary>
        /// An empty string is stored as it is and read back as empty. The wrapper does not replace
        /// it with a default, so a blank label shows blank wherever it is bound.
        /// </summary>
        public String StringLabel_DoubleLangOrNot
        {
            get => (String)GetValue(StringLabel_DoubleLangOrNotProperty);
            set => SetValue(StringLabel_DoubleLangOrNotProperty, value);
        }

        public String StringLabel_DragHereToKnow
        {
            get => (String)GetValue(StringLabel_DragHereToKnowProperty);
            set => SetValue(StringLabel_DragHereToKnowProperty, value);
        }

        public String StringLabel_DragHereToTranslate
        {
            get => (String)GetValue(StringLabel_DragHereToTranslateProperty);
            set => SetValue(StringLabel_DragHereToTranslateProperty, value);
        }

        public String StringLabel_DragSelectFile
        {
            get => (String)GetValue(StringLabel_DragSelectFileProperty);
            set => SetValue(StringLabel_DragSelectFileProperty, value);
        }

        public String StringLabel_Due
        {
            get => (String)GetValue(StringLabel_DueProperty);
            set => SetValue(StringLabel_DueProperty, value);
        }

        public String StringLabel_EditQuery
        {
            get => (String)GetValue(StringLabel_EditQueryProperty);
            set => SetValue(StringLabel_EditQueryProperty, value);
        }

        public String StringLabel_EnsureNewPassword
        {
            get => (String)GetValue(StringLabel_EnsureNewPasswordProperty);
            set => SetValue(StringLabel_EnsureNewPasswordProperty, value);
        }
        /// <summary>
        /// The ES-prefixed labels from here through StringLabel_ESWindowNormalBack are plain text
        /// properties like the rest of the region, with the same getter and setter shape and no
        /// type other than String.
        /// </summary>
        public String StringLabel_ESBlurColor
        {
            get => (String)GetValue(StringLabel_ESBlurColorProperty);
            set => SetValue(StringLabel_ESBlurColorProperty, value);
        }

        public String StringLabel_ESCloseColor
        {
            get => (String)GetValue(StringLabel_ESCloseColorProperty);
            set => SetValue(StringLabel_ESCloseColorProperty, value);
        }

        public String StringLabel_ESMainColor
        {
            get => (String)GetValue(StringLabel_ESMainColorProperty);
            set => SetValue(StringLabel_ESMainColorProperty, value);
        }

        public String StringLabel_ESMaskText
        {
            get => (String)GetValue(StringLabel_ESMaskTextProperty);
            set => SetValue(StringLabel_ESMaskTextProperty, value);
        }

        public String StringLabel_ESMenuForground
        {
            // GetValue returns the effective value, which can come from a binding, a style or a
            // default rather than from the last call to this setter. Code that expects to read
            // back exactly what it wrote should keep that in mind.
            get => (String)GetValue(StringLabel_ESMenuForgroundProperty);
            set => SetValue(StringLabel_ESMenuForgroundProperty, value);
        }

        public String StringLabel_ESMenuOverBack
        {
            get => (String)GetValue(StringLabel_ESMenuOverBackProperty);
            set => SetValue(StringLabel_ESMenuOverBackProperty, value);
        }

        public String StringLabel_ESMFDarkBack
        {
            get => (String)GetValue(StringLabel_ESMFDarkBackProperty);
            set => SetValue(StringLabel_ESMFDarkBackProperty, value);
        }

        public String StringLabel_ESMFDarkText
        {
            get => (String)GetValue(StringLabel_ESMFDarkTextProperty);
            set => SetValue(StringLabel_ESMFDarkTextProperty, value);
        }

        public String StringLabel_ESMFDarkTitle
        {
            get => (String)GetValue(StringLabel_ESMFDarkTitleProperty);
            set => SetValue(StringLabel_ESMFDarkTitleProperty, value);
        }

        public String StringLabel_ESMFDoubleNo
        {
            get => (String)GetValue(StringLabel_ESMFDoubleNoProperty);
            set => SetValue(StringLabel_ESMFDoubleNoProperty, value);
        }

        public String StringLabel_ESMFSelectedBack
        {
            get => (String)GetValue(StringLabel_ESMFSelectedBackProperty);
            set => SetValue(StringLabel_ESMFSelectedBackProperty, value);
        }

        public String StringLabel_ESMFText
        {
            get => (String)GetValue(StringLabel_ESMFTextProperty);
            set => SetValue(StringLabel_ESMFTextProperty, value);
        }

        /// <summary>
        /// Bindings find a label by its property name as a string, so renaming this property, or
        /// any other here, must be matched everywhere the old name is bound, or those bindings
        /// silently find nothing.
        /// </summary>
        public String StringLabel_ESSqureMenuEage
        {
            get => (String)GetValue(StringLabel_ESSqureMenuEageProperty);
            set => SetValue(StringLabel_ESSqureMenuEageProperty, value);
        }

        public String StringLabel_ESText
        {
            get => (String)GetValue(StringLabel_ESTextProperty);
            set => SetValue(StringLabel_ESTextProperty, value);
        }

        public String StringLabel_ESWhiteText
        {
            get => (String)GetValue(StringLabel_ESWhiteTextProperty);
            set => SetValue(StringLabel_ESWhiteTextProperty, value);
        }

        public String StringLabel_ESWindowEnsureBack
        {
            get => (String)GetValue(StringLabel_ESWindowEnsureBackProperty);
            set => SetValue(StringLabel_ESWindowEnsureBackProperty, value);
        }

        public String StringLabel_ESWindowHeaderBack
        {
            get => (String)GetValue(StringLabel_ESWindowHeaderBackProperty);
            set => SetValue(StringLabel_ESWindowHeaderBackProperty, value);
        }

        public String StringLabel_ESWindowNormalBack
        {
            get => (String)GetValue(StringLabel_ESWindowNormalBackProperty);
            set => SetValue(StringLabel_ESWindowNormalBackProperty, value);
        }

        public String StringLabel_ExactTranslateShort
        {
            get => (String)GetValue(StringLabel_ExactTranslateShortProperty);
            // Any change callback registered with an identifier runs synchronously inside
            // SetValue. By the time a setter like this returns, the updates tied to that callback
            // have already happened on the same thread.
            set => SetValue(StringLabel_ExactTranslateShortProperty, value);
        }
        public String StringLabel_Excel
        {
            get => (String)GetValue(StringLabel_ExcelProperty);
            set => SetValue(StringLabel_ExcelProperty, value);
        }
        public String StringLabel_ExChangeLang
        {
            get => (String)GetValue(StringLabel_ExChangeLangProperty);
            set => SetValue(StringLabel_ExChangeLangProperty, value);
        }
        public String StringLabel_Expand
        {
            get => (String)GetValue(StringLabel_ExpandProperty);
            set => SetValue(StringLabel_ExpandProperty, value);
        }
        /// <summary>
        /// The wrapper does not trim, format or translate text on the way in or out. The string
        /// read back is the one stored, character for character.
        /// </summary>
        public String StringLabel_Export
        {
            get => (String)GetValue(StringLabel_ExportProperty);
            set => SetValue(StringLabel_ExportProperty, value);
        }

        public String StringLabel_ExportColorFile
        {
            get => (String)GetValue(StringLabel_ExportColorFileProperty);
            set => SetValue(StringLabel_ExportColorFileProperty, value);
        }

        public String StringLabel_ExportLocalType
        {
            get => (String)GetValue(StringLabel_ExportLocalTypeProperty);
            set => SetValue(StringLabel_ExportLocalTypeProperty, value);
        }

        public String StringLabel_FileHasNotExists
        {
            // A read made before any text has been set returns the identifier's default value,
            // which may be null. Code that concatenates or measures this label should be ready for
            // that case.
            get => (String)GetValue(StringLabel_FileHasNotExistsProperty);
            set => SetValue(StringLabel_FileHasNotExistsProperty, value);
        }
        public String StringLabel_FileLibCount
        {
            get => (String)GetValue(StringLabel_FileLibCountProperty);
            set => SetValue(StringLabel_FileLibCountProperty, value);
        }
        public String StringLabel_FileLibName
        {
            get => (String)GetValue(StringLabel_FileLibNameProperty);
            set => SetValue(StringLabel_FileLibNameProperty, value);
        }
        public String StringLabel_FileLibTime
        {
            get => (String)GetValue(StringLabel_FileLibTimeProperty);
            set => SetValue(StringLabel_FileLibTimeProperty, value);
        }
        public String StringLabel_FileLocation
        {
            get => (String)GetValue(StringLabel_FileLocationProperty);
            set => SetValue(StringLabel_FileLocationProperty, value);
        }

        public String StringLabel_FileTooLarge
        {
            get => (String)GetValue(StringLabel_FileTooLargeProperty);
            set => SetValue(StringLabel_FileTooLargeProperty, value);
        }

        /// <summary>
        /// Assigning a new string here only replaces the stored text and refreshes whatever is
        /// bound to it. The setter starts no other action.
        /// </summary>
        public String StringLabel_Filter
        {
            get => (String)GetValue(StringLabel_FilterProperty);
            set => SetValue(StringLabel_FilterProperty, value);
        }
        public String StringLabel_FinancialVersion
        {
            get => (String)GetValue(StringLabel_FinancialVersionProperty);
            set => SetValue(StringLabel_FinancialVersionProperty, value);
        }
        public String StringLabel_Find
        {
            get => (String)GetValue(StringLabel_FindProperty);
            set => SetValue(StringLabel_FindProperty, value);
        }

        public String StringLabel_FindAndReplace
        {
            get => (String)GetValue(StringLabel_FindAndReplaceProperty);
            set => SetValue(StringLabel_FindAndReplaceProperty, value);
        }

        public String StringLabel_FindNext
        {
            get => (String)GetValue(StringLabel_FindNextProperty);
            set => SetValue(StringLabel_FindNextProperty, value);
        }

        public String StringLabel_FirstPage
        {
            get => (String)GetValue(StringLabel_FirstPageProperty);
            set => SetValue(StringLabel_FirstPageProperty, value);
        }
        public String StringLabel_Good
        {
            get => (String)GetValue(StringLabel_GoodProperty);
            // SetValue performs the same thread check as GetValue. Assigning a new label from a
            // timer or task callback that is not on the owning thread throws rather than queuing
            // the change.
            set => SetValue(StringLabel_GoodProperty, value);
        }
        public String StringLabel_Great
        {
            get => (String)GetValue(StringLabel_GreatProperty);
            set => SetValue(StringLabel_GreatProperty, value);
        }
        public String StringLabel_Help
        {
            get => (String)GetValue(StringLabel_HelpProperty);
            set => SetValue(StringLabel_HelpProperty, value);
        }
        public String StringLabel_HistoryFile
        {
            get => (String)GetValue(StringLabel_HistoryFileProperty);
            set => SetValue(StringLabel_HistoryFileProperty, value);
        }
        public String StringLabel_ID
        {
            get => (String)GetValue(StringLabel_IDProperty);
            set => SetValue(StringLabel_IDProperty, value);
        }

        /// <summary>
        /// This property holds a String like every other label, never an image object. The typed
        /// setter accepts only String, so assigning anything else through this wrapper is rejected
        /// at compile time.
        /// </summary>
        public String StringLabel_Image
        {
            get => (String)GetValue(StringLabel_ImageProperty);
            set => SetValue(StringLabel_ImageProperty, value);
        }
        public String StringLabel_ImageFile
        {
            get => (String)GetValue(StringLabel_ImageFileProperty);
            set => SetValue(StringLabel_ImageFileProperty, value);
        }
        public String StringLabel_ImportColorFile
        {
            get => (String)GetValue(StringLabel_ImportColorFileProperty);
            set => SetValue(StringLabel_ImportColorFileProperty, value);
        }
        public String StringLabel_ImportFile
        {
            get => (String)GetValue(StringLabel_ImportFileProperty);
            set => SetValue(StringLabel_ImportFileProperty, value);
        }

        public String StringLabel_ImportSuccessed
        {
            get => (String)GetValue(StringLabel_ImportSuccessedProperty);
            set => SetValue(StringLabel_ImportSuccessedProperty, value);
        }

        public String StringLabel_InternationalProjectVersion
        {
            get => (String)GetValue(StringLabel_InternationalProjectVersionProperty);
            set => SetValue(StringLabel_InternationalProjectVersionProperty, value);
        }
        public String StringLabel_Jump
        {
            // An animation running on an identifier outranks a local value. In that case, reading
            // right after this setter has run can return the animated value instead of the text
            // just stored.
            get => (String)GetValue(StringLabel_JumpProperty);
            set => SetValue(StringLabel_JumpProperty, value);
        }

        public String StringLabel_LastPage
        {
            get => (String)GetValue(StringLabel_LastPageProperty);
            set => SetValue(StringLabel_LastPageProperty, value);
        }
        public String StringLabel_Latest
        {
            get => (String)GetValue(StringLabel_LatestProperty);
            set => SetValue(StringLabel_LatestProperty, value);
        }
        public String StringLabel_LegalContractVersion
        {
            get => (String)GetValue(StringLabel_LegalContractVersionProperty);
            set => SetValue(StringLabel_LegalContractVersionProperty, value);
        }
        public String StringLabel_LineNumber
        {
            get => (String)GetValue(StringLabel_LineNumberProperty);
            set => SetValue(StringLabel_LineNumberProperty, value);
        }
        /// <summary>
        /// This property stores text only. Nothing in this wrapper parses, formats or counts
        /// anything, whatever its name suggests.
        /// </summary>
        public String StringLabel_LocalExportFileCount
        {
            get => (String)GetValue(StringLabel_LocalExportFileCountProperty);
            set => SetValue(StringLabel_LocalExportFileCountProperty, value);
        }
        public String StringLabel_LocalExportRecords
        {
            get => (String)GetValue(StringLabel_LocalExportRecordsProperty);
            set => SetValue(StringLabel_LocalExportRecordsProperty, value);
        }


        public String StringLabel_LocalLogo
        {
            get => (String)GetValue(StringLabel_LocalLogoProperty);
            set => SetValue(StringLabel_LocalLogoProperty, value);
        }

        public String StringLabel_LocalRecords
        {
            get => (String)GetValue(StringLabel_LocalRecordsProperty);
            set => SetValue(StringLabel_LocalRecordsProperty, value);
        }

        public String StringLabel_LocalTransFileCount
        {
            get => (String)GetValue(StringLabel_LocalTransFileCountProperty);
            set => SetValue(StringLabel_LocalTransFileCountProperty, value);
        }
        public String StringLabel_LocalTranslatedRecords
        {
            get => (String)GetValue(StringLabel_LocalTranslatedRecordsProperty);
            set => SetValue(StringLabel_LocalTranslatedRecordsProperty, value);
        }
        public String StringLabel_Login
        {
            get => (String)GetValue(StringLabel_LoginProperty);
            set => SetValue(StringLabel_LoginProperty, value);
        }


        public String StringLabel_MainContextMenu
        {
            // A label changed through any setter here is seen by every later read on this
            // instance, including reads inside templates and converters. There is no separate
            // cache to clear.
            get => (String)GetValue(StringLabel_MainContextMenuProperty);
            set => SetValue(StringLabel_MainContextMenuProperty, value);
        }

        public String StringLabel_MemoryItermsModifyTime
        {
            get => (String)GetValue(StringLabel_MemoryItermsModifyTimeProperty);
            set => SetValue(StringLabel_MemoryItermsModifyTimeProperty, value);
        }

        public String StringLabel_MemoryLibCount
        {
            get => (String)GetValue(StringLabel_MemoryLibCountProperty);
            set => SetValue(StringLabel_MemoryLibCountProperty, value);
        }
        public String StringLabel_MemoryLibName
        {
            get => (String)GetValue(StringLabel_MemoryLibNameProperty);
            set => SetValue(StringLabel_MemoryLibNameProperty, value);
        }

        public String StringLabel_MemoryLibTraslateDirection
        {
            get => (String)GetValue(StringLabel_MemoryLibTraslateDirectionProperty);
            set => SetValue(StringLabel_MemoryLibTraslateDirectionProperty, value);
        }
        public String StringLabel_MenuStartLocation
        {
            get => (String)GetValue(StringLabel_MenuStartLocationProperty);
            set => SetValue(StringLabel_MenuStartLocationProperty, value);
        }
        public String StringLabel_MFMenuStyle
        {
            get => (String)GetValue(StringLabel_MFMenuStyleProperty);
            set => SetValue(StringLabel_MFMenuStyleProperty, value);
        }
        public String StringLabel_ModifyRecently
        {
            get => (String)GetValue(StringLabel_ModifyRecentlyProperty);
            set => SetValue(StringLabel_ModifyRecentlyProperty, value);
        }

        public String StringLabel_ModifyTime
        {
            get => (String)GetValue(StringLabel_ModifyTimeProperty);
            set => SetValue(StringLabel_ModifyTimeProperty, value);
        }
        public String StringLabel_MoreDots
        {
            get => (String)GetValue(StringLabel_MoreDotsProperty);
            set => SetValue(StringLabel_MoreDotsProperty, value);
        }
        public String StringLabel_MyMemories
        {
            get => (String)GetValue(StringLabel_MyMemoriesProperty);
            set => SetValue(StringLabel_MyMemoriesProperty, value);
        }

        public String StringLabel_MyMemoriesDescribe
        {
            get => (String)GetValue(StringLabel_MyMemoriesDescribeProperty);
            set => SetValue(StringLabel_MyMemoriesDescribeProperty, value);
        }

        public String StringLabel_NeedEnsure
        {
            get => (String)GetValue(StringLabel_NeedEnsureProperty);
            set => SetValue(StringLabel_NeedEnsureProperty, value);
        }

        public String StringLabel_NewPassword
        {
            // As with every label, reads and writes are confined to the owning thread, so the
            // getter and setter need no locking of their own.
            get => (String)GetValue(StringLabel_NewPasswordProperty);
            set => SetValue(StringLabel_NewPasswordProperty, value);
        }
        public String StringLabel_No
        {
            get => (String)GetValue(StringLabel_NoProperty);
            set => SetValue(StringLabel_NoProperty, value);
        }

        public String StringLabel_NoDisplay
        {
            get => (String)GetValue(StringLabel_NoDisplayProperty);
            set => SetValue(StringLabel_NoDisplayProperty, value);
        }

        public String StringLabel_NoLogo
        {
            get => (String)GetValue(StringLabel_NoLogoProperty);
            set => SetValue(StringLabel_NoLogoProperty, value);
        }
        public String StringLabel_None
        {
            get => (String)GetValue(StringLabel_NoneProperty);
            set => SetValue(StringLabel_NoneProperty, value);
        }

        public String StringLabel_NormalStyle
        {
            get => (String)GetValue(StringLabel_NormalStyleProperty);
            set => SetValue(StringLabel_NormalStyleProperty, value);
        }

        public String StringLabel_NormalTranslateShort
        {
            get => (String)GetValue(StringLabel_NormalTranslateShortProperty);
            set => SetValue(StringLabel_NormalTranslateShortProperty, value);
        }

        public String StringLabel_NormalVersion
        {
            get => (String)GetValue(StringLabel_NormalVersionProperty);
            set => SetValue(StringLabel_NormalVersionProperty, value);
        }
        public String StringLabel_OldPassword
        {
            get => (String)GetValue(StringLabel_OldPasswordProperty);
            set => SetValue(StringLabel_OldPasswordProperty, value);
        }
        public String StringLabel_Opacity
        {
            // Because the property type is String, this wrapper never converts its value to or
            // from a number. Any parsing belongs to whoever consumes the text.
            get => (String)GetValue(StringLabel_OpacityProperty);
            set => SetValue(StringLabel_OpacityProperty, value);
        }

        public String StringLabel_Open
        {
            get => (String)GetValue(StringLabel_OpenProperty);
            set => SetValue(StringLabel_OpenProperty, value);
        }

        public String StringLabel_OpenDir
        {
            get => (String)GetValue(StringLabel_OpenDirProperty);
            set => SetValue(StringLabel_OpenDirProperty, value);
        }

        public String StringLabel_OpenFile
        {
            get => (String)GetValue(StringLabel_OpenFileProperty);
            set => SetValue(StringLabel_OpenFileProperty, value);
        }

        public String StringLabel_OpenOriginalDir
        {
            get => (String)GetValue(StringLabel_OpenOriginalDirProperty);
            set => SetValue(StringLabel_OpenOriginalDirProperty, value);
        }

        public String StringLabel_OpenOriginalFile
        {
            get => (String)GetValue(StringLabel_OpenOriginalFileProperty);
            set => SetValue(StringLabel_OpenOriginalFileProperty, value);
        }

        public String StringLabel_OpenTargetDir
        {
            get => (String)GetValue(StringLabel_OpenTargetDirProperty);
            set => SetValue(StringLabel_OpenTargetDirProperty, value);
        }
        public String StringLabel_OpenTargetFile
        {
            get => (String)GetValue(StringLabel_OpenTargetFileProperty);
            set => SetValue(StringLabel_OpenTargetFileProperty, value);
        }
        public String StringLabel_Opration
        {
            get => (String)GetValue(StringLabel_OprationProperty);
            set => SetValue(StringLabel_OprationProperty, value);
        }
        public String StringLabel_OprationSuccessed
        {
            get => (String)GetValue(StringLabel_OprationSuccessedProperty);
            set => SetValue(StringLabel_OprationSuccessedProperty, value);
        }
        public String StringLabel_OutputSet
        {
            get => (String)GetValue(StringLabel_OutputSetProperty);
            set => SetValue(StringLabel_OutputSetProperty, value);
        }

        public String StringLabel_OutputSetTip
        {
            get => (String)GetValue(StringLabel_OutputSetTipProperty);
            set => SetValue(StringLabel_OutputSetTipProperty, value);
        }

        public String StringLabel_Page
        {
            get => (String)GetValue(StringLabel_PageProperty);
            set => SetValue(StringLabel_PageProperty, value);
        }

        public String StringLabel_PageSize
        {
            get => (String)GetValue(StringLabel_PageSizeProperty);
            set => SetValue(StringLabel_PageSizeProperty, value);
        }

        public String StringLabel_Password
        {
            get => (String)GetValue(StringLabel_PasswordProperty);
            set => SetValue(StringLabel_PasswordProperty, value);
        }
        public String StringLabel_PatentVersion
        {
            get => (String)GetValue(StringLabel_PatentVersionProperty);
            set => SetValue(StringLabel_PatentVersionProperty, value);
        }
        /// <summary>
        /// Per100Page, Per10Page, Per20Page and Per50Page are four separate text labels. The digits
        /// are part of their names only, and none of these wrappers stores or checks a page size.
        /// </summary>
        public String StringLabel_Per100Page
        {
            get => (String)GetValue(StringLabel_Per100PageProperty);
            set => SetValue(StringLabel_Per100PageProperty, value);
        }

        public String StringLabel_Per10Page
        {
            get => (String)GetValue(StringLabel_Per10PageProperty);
            set => SetValue(StringLabel_Per10PageProperty, value);
        }

        public String StringLabel_Per20Page
        {
            get => (String)GetValue(StringLabel_Per20PageProperty);
            set => SetValue(StringLabel_Per20PageProperty, value);
        }

        public String StringLabel_Per50Page
        {
            get => (String)GetValue(StringLabel_Per50PageProperty);
            set => SetValue(StringLabel_Per50PageProperty, value);
        }
        public String StringLabel_PerFile
        {
            get => (String)GetValue(StringLabel_PerFileProperty);
            set => SetValue(StringLabel_PerFileProperty, value);
        }
        public String StringLabel_PleaseWaitting
        {
            get => (String)GetValue(StringLabel_PleaseWaittingProperty);
            set => SetValue(StringLabel_PleaseWaittingProperty, value);
        }

        public String StringLabel_PreviousLevel
        {
            // Once this setter has stored a local value, style setters and triggers that target
            // the same property no longer show through, because a local value outranks them in the
            // property system.
            get => (String)GetValue(StringLabel_PreviousLevelProperty);
            set => SetValue(StringLabel_PreviousLevelProperty, value);
        }

        public String StringLabel_Recent7
        {
            get => (String)GetValue(StringLabel_Recent7Property);
            set => SetValue(StringLabel_Recent7Property, value);
        }

        public String StringLabel_ReConnecting
        {
            get => (String)GetValue(StringLabel_ReConnectingProperty);
            set => SetValue(StringLabel_ReConnectingProperty, value);
        }

        public String StringLabel_ReLogin
        {
            get => (String)GetValue(StringLabel_ReLoginProperty);
            set => SetValue(StringLabel_ReLoginProperty, value);
        }
        public String StringLabel_RemainWords
        {
            get => (String)GetValue(StringLabel_RemainWordsProperty);
            set => SetValue(StringLabel_RemainWordsProperty, value);
        }

        public String StringLabel_RemenberPasswordOrNot
        {
            // A TwoWay binding on this property also writes through SetValue, so a bound editor
            // can change the label without passing through this setter.
            get => (String)GetValue(StringLabel_RemenberPasswordOrNotProperty);
            set => SetValue(StringLabel_RemenberPasswordOrNotProperty, value);
        }
        public String StringLabel_Replace
        {
            get => (String)GetValue(StringLabel_ReplaceProperty);
            set => SetValue(StringLabel_ReplaceProperty, value);
        }

        public String StringLabel_ReplaceAll
        {
            get => (String)GetValue(StringLabel_ReplaceAllProperty);
            set => SetValue(StringLabel_ReplaceAllProperty, value);
        }
        public String StringLabel_ReplaceAs
        {
            get => (String)GetValue(StringLabel_ReplaceAsProperty);
            set => SetValue(StringLabel_ReplaceAsProperty, value);
        }
        public String StringLabel_Reset
        {
            // This setter can only replace the text. Going back to the default value would need
            // ClearValue on the identifier rather than an assignment, because assigning any value,
            // including null, keeps a local value in place.
            get => (String)GetValue(StringLabel_ResetProperty);
            set => SetValue(StringLabel_ResetProperty, value);
        }

        public String StringLabel_RightLeft
        {
            get => (String)GetValue(StringLabel_RightLeftProperty);
            set => SetValue(StringLabel_RightLeftProperty, value);
        }

        public String StringLabel_Save
        {
            get => (String)GetValue(StringLabel_SaveProperty);
            set => SetValue(StringLabel_SaveProperty, value);
        }

        public String StringLabel_SearchTime
        {
            get => (String)GetValue(StringLabel_SearchTimeProperty);
            set => SetValue(StringLabel_SearchTimeProperty, value);
        }

        public String StringLabel_SelectFirstMemory
        {
            get => (String)GetValue(StringLabel_SelectFirstMemoryProperty);
            set => SetValue(StringLabel_SelectFirstMemoryProperty, value);
        }

        public String StringLabel_SelectPdf
        {
            get => (String)GetValue(StringLabel_SelectPdfProperty);
            set => SetValue(StringLabel_SelectPdfProperty, value);
        }
        public String StringLabel_SelectSplit
        {
            get => (String)GetValue(StringLabel_SelectSplitProperty);
            set => SetValue(StringLabel_SelectSplitProperty, value);
        }
        public String StringLabel_SelectYourDomain
        {
            get => (String)GetValue(StringLabel_SelectYourDomainProperty);
            set => SetValue(StringLabel_SelectYourDomainProperty, value);
        }
        public String StringLabel_Sensior
        {
            get => (String)GetValue(StringLabel_SensiorProperty);
            set => SetValue(StringLabel_SensiorProperty, value);
        }
        public String StringLabel_ServerLogo
        {
            get => (String)GetValue(StringLabel_ServerLogoProperty);
            set => SetValue(StringLabel_ServerLogoProperty, value);
        }

        public String StringLabel_Set
        {
            get => (String)GetValue(StringLabel_SetProperty);
            set => SetValue(StringLabel_SetProperty, value);
        }
        public String StringLabel_SetTranslateFilePathAsDeskTop
        {
            // The setter only stores text. It reads no file path and changes no setting, whatever
            // the property's name describes.
            get => (String)GetValue(StringLabel_SetTranslateFilePathAsDeskTopProperty);
            set => SetValue(StringLabel_SetTranslateFilePathAsDeskTopProperty, value);
        }
        public String StringLabel_SGHistoryFiles
        {
            get => (String)GetValue(StringLabel_SGHistoryFilesProperty);
            // Every wrapper in this region refers to an identifier by name. Adding a new label
            // means adding both a wrapper like this one and its matching identifier; otherwise the
            // getter and setter do not compile.
            set => SetValue(StringLabel_SGHistoryFilesProperty, value);
        }

        #endregion   Parts
    }
}
