/*
 * Holds one language's user-interface strings on a WPF DependencyObject. Each string property is a
 * thin wrapper: its getter casts GetValue of the paired ...Property dependency-property field to
 * string, and its setter passes the value to SetValue. The values therefore live in this
 * instance's property-system store, and elements bound to them are refreshed when they are set.
 * The label, login, menu, message and window groups are regions for readers only; the property
 * system treats them alike. An instance is built either empty or with a Uri stored in Source, and
 * IsZero is a plain flag beside the strings. No call order is required, but all reads and writes
 * must happen on the thread that created the instance.
 */
using System;
using System.Windows;

namespace Client.Basic
{
    /// <summary>
    /// 语言资源对象
    /// </summary>
    public partial class LangUnit : DependencyObject
    {
        /// <summary>
        /// Public parameterless constructor, which XAML object elements and resource dictionaries
        /// need in order to create an instance. It sets nothing, so every string property returns
        /// its dependency property's default value until something assigns it.
        /// </summary>
        public LangUnit()
        {
        }

        /// <summary>
        /// Stores langUri in Source and does nothing else. There is no null check here, and this
        /// constructor sets none of the string properties itself. Two units built from the same Uri
        /// still compare unequal, because DependencyObject seals Equals and GetHashCode to
        /// reference identity.
        /// </summary>
        public LangUnit(Uri langUri)
        {
            Source = langUri;
        }

        /// <summary>
        /// A plain auto-property, not a dependency property. It starts false and neither
        /// constructor sets it. Writing it raises no property-system change, and it cannot be the
        /// target of a binding, which needs a dependency property.
        /// </summary>
        public bool IsZero { get; set; }

        #region Label

        /// <summary>
        /// First of the label strings. As with every wrapper below, bindings, styles and the XAML
        /// loader call GetValue and SetValue on the dependency property directly and skip this
        /// getter and setter. Logic added to a wrapper body would therefore not run for them.
        /// </summary>
        public string StringLabel_ShiftToTranslateSet
        {
            // GetValue returns the effective value after precedence is applied: a local value
            // first, then any style value, then the default. The cast lets null through, but it
            // would throw InvalidCastException if a non-string value were ever stored under this
            // key.
            get { return (string)GetValue(StringLabel_ShiftToTranslateSetProperty); }
            // SetValue stores a local value, which outranks style setters and replaces a OneWay
            // binding set on this property. It throws InvalidOperationException when called from a
            // thread other than the one that owns this object.
            set { SetValue(StringLabel_ShiftToTranslateSetProperty, value); }
        }

        /// <summary>
        /// The getter and setter must name the same ...Property field. If they named different
        /// fields, text written here would be read back from another key, and bound elements would
        /// show a different string.
        /// </summary>
        public string StringLabel_ShowIndex
        {
            get { return (string)GetValue(StringLabel_ShowIndexProperty); }
            set { SetValue(StringLabel_ShowIndexProperty, value); }
        }

        public string StringLabel_ShowSamples
        {
            get { return (string)GetValue(StringLabel_ShowSamplesProperty); }
            set { SetValue(StringLabel_ShowSamplesProperty, value); }
        }

        /// <summary>
        /// Setting the same string again leaves the effective value unchanged, because strings
        /// compare by content. The property system then raises no change, and bound elements are
        /// not refreshed; only a different value triggers an update.
        /// </summary>
        public string StringLabel_SketchStyle
        {
            get { return (string)GetValue(StringLabel_SketchStyleProperty); }
            set { SetValue(StringLabel_SketchStyleProperty, value); }
        }

        public string StringLabel_Source
        {
            get { return (string)GetValue(StringLabel_SourceProperty); }
            set { SetValue(StringLabel_SourceProperty, value); }
        }

        /// <summary>
        /// Assigning null stores a null local value, which is not the same as clearing the
        /// property. For example, after SetValue with "A" the getter returns "A". After ClearValue
        /// on the field, it falls back to the default. After SetValue with null, it keeps returning
        /// null.
        /// </summary>
        public string StringLabel_SourceFile
        {
            get { return (string)GetValue(StringLabel_SourceFileProperty); }
            set { SetValue(StringLabel_SourceFileProperty, value); }
        }

        public string StringLabel_SourceFileLocation
        {
            get { return (string)GetValue(StringLabel_SourceFileLocationProperty); }
            set { SetValue(StringLabel_SourceFileLocationProperty, value); }
        }

        public string StringLabel_SourceLang
        {
            get { return (string)GetValue(StringLabel_SourceLangProperty); }
            set { SetValue(StringLabel_SourceLangProperty, value); }
        }

        public string StringLabel_SplitSet
        {
            get { return (string)GetValue(StringLabel_SplitSetProperty); }
            set { SetValue(StringLabel_SplitSetProperty, value); }
        }

        public string StringLabel_SplitSetTip
        {
            get { return (string)GetValue(StringLabel_SplitSetTipProperty); }
            set { SetValue(StringLabel_SplitSetTipProperty, value); }
        }

        public string StringLabel_SplitToTranslate
        {
            get { return (string)GetValue(StringLabel_SplitToTranslateProperty); }
            set { SetValue(StringLabel_SplitToTranslateProperty, value); }
        }

        public string StringLabel_Status
        {
            get { return (string)GetValue(StringLabel_StatusProperty); }
            set { SetValue(StringLabel_StatusProperty, value); }
        }

        /// <summary>
        /// Local values are kept per instance, so two LangUnit objects hold independent text here.
        /// Only the dependency property's default value is shared by all instances.
        /// </summary>
        public string StringLabel_Target
        {
            get { return (string)GetValue(StringLabel_TargetProperty); }
            set { SetValue(StringLabel_TargetProperty, value); }
        }

        public string StringLabel_TargetFile
        {
            get { return (string)GetValue(StringLabel_TargetFileProperty); }
            set { SetValue(StringLabel_TargetFileProperty, value); }
        }

        public string StringLabel_TargetLang
        {
            get { return (string)GetValue(StringLabel_TargetLangProperty); }
            set { SetValue(StringLabel_TargetLangProperty, value); }
        }

        public string StringLabel_Text
        {
            get { return (string)GetValue(StringLabel_TextProperty); }
            set { SetValue(StringLabel_TextProperty, value); }
        }

        public string StringLabel_TextMask
        {
            get { return (string)GetValue(StringLabel_TextMaskProperty); }
            set { SetValue(StringLabel_TextMaskProperty, value); }
        }

        /// <summary>
        /// WPF expects a wrapper named X and its field XProperty to stay paired under the name the
        /// property was registered with. XAML attributes and tooling that refer to this property by
        /// name stop resolving if only one of the two is renamed.
        /// </summary>
        public string StringLabel_Theme
        {
            get { return (string)GetValue(StringLabel_ThemeProperty); }
            set { SetValue(StringLabel_ThemeProperty, value); }
        }

        public string StringLabel_TimeAsc
        {
            get { return (string)GetValue(StringLabel_TimeAscProperty); }
            set { SetValue(StringLabel_TimeAscProperty, value); }
        }

        public string StringLabel_TimeDesc
        {
            get { return (string)GetValue(StringLabel_TimeDescProperty); }
            set { SetValue(StringLabel_TimeDescProperty, value); }
        }

        public string StringLabel_TimeOrder
        {
            get { return (string)GetValue(StringLabel_TimeOrderProperty); }
            set { SetValue(StringLabel_TimeOrderProperty, value); }
        }

        /// <summary>
        /// ReadLocalValue on this field returns DependencyProperty.UnsetValue while nothing has set
        /// it. Code can use that to tell an explicitly assigned string from the default, which this
        /// getter cannot do.
        /// </summary>
        public string StringLabel_Today
        {
            get { return (string)GetValue(StringLabel_TodayProperty); }
            set { SetValue(StringLabel_TodayProperty, value); }
        }

        public string StringLabel_TopLeft
        {
            get { return (string)GetValue(StringLabel_TopLeftProperty); }
            set { SetValue(StringLabel_TopLeftProperty, value); }
        }

        public string StringLabel_Total
        {
            get { return (string)GetValue(StringLabel_TotalProperty); }
            set { SetValue(StringLabel_TotalProperty, value); }
        }

        public string StringLabel_TotalAdded
        {
            get { return (string)GetValue(StringLabel_TotalAddedProperty); }
            set { SetValue(StringLabel_TotalAddedProperty, value); }
        }

        public string StringLabel_ToWindow
        {
            get { return (string)GetValue(StringLabel_ToWindowProperty); }
            set { SetValue(StringLabel_ToWindowProperty, value); }
        }

        public string StringLabel_Translate
        {
            get { return (string)GetValue(StringLabel_TranslateProperty); }
            set { SetValue(StringLabel_TranslateProperty, value); }
        }

        /// <summary>
        /// To change the text without removing a OneWay binding that targets this property, call
        /// SetCurrentValue on the field. This setter instead replaces such a binding with a local
        /// value.
        /// </summary>
        public string StringLabel_TranslateFile
        {
            get { return (string)GetValue(StringLabel_TranslateFileProperty); }
            set { SetValue(StringLabel_TranslateFileProperty, value); }
        }

        public string StringLabel_TranslateFilePath
        {
            get { return (string)GetValue(StringLabel_TranslateFilePathProperty); }
            set { SetValue(StringLabel_TranslateFilePathProperty, value); }
        }

        public string StringLabel_TranslateLocalType
        {
            get { return (string)GetValue(StringLabel_TranslateLocalTypeProperty); }
            set { SetValue(StringLabel_TranslateLocalTypeProperty, value); }
        }

        public string StringLabel_TranslateQuality
        {
            get { return (string)GetValue(StringLabel_TranslateQualityProperty); }
            set { SetValue(StringLabel_TranslateQualityProperty, value); }
        }

        public string StringLabel_TranslateSet
        {
            get { return (string)GetValue(StringLabel_TranslateSetProperty); }
            set { SetValue(StringLabel_TranslateSetProperty, value); }
        }

        public string StringLabel_TranslateSetTip
        {
            get { return (string)GetValue(StringLabel_TranslateSetTipProperty); }
            set { SetValue(StringLabel_TranslateSetTipProperty, value); }
        }

        public string StringLabel_UgVersion
        {
            get { return (string)GetValue(StringLabel_UgVersionProperty); }
            set { SetValue(StringLabel_UgVersionProperty, value); }
        }

        /// <summary>
        /// Reading is as thread-bound as writing, because GetValue also checks the owning thread. A
        /// background task that needs this text must go through the object's Dispatcher.
        /// </summary>
        public string StringLabel_UILang
        {
            get { return (string)GetValue(StringLabel_UILangProperty); }
            set { SetValue(StringLabel_UILangProperty, value); }
        }

        public string StringLabel_UpdateAndRestart
        {
            get { return (string)GetValue(StringLabel_UpdateAndRestartProperty); }
            set { SetValue(StringLabel_UpdateAndRestartProperty, value); }
        }

        public string StringLabel_UpdateDownload
        {
            get { return (string)GetValue(StringLabel_UpdateDownloadProperty); }
            set { SetValue(StringLabel_UpdateDownloadProperty, value); }
        }

        /// <summary>
        /// The getter returns the stored text as it is, with no formatting or substitution. Any
        /// placeholders inside the string are left for the caller to fill.
        /// </summary>
        public string StringLabel_UpdateVersionString
        {
            get { return (string)GetValue(StringLabel_UpdateVersionStringProperty); }
            set { SetValue(StringLabel_UpdateVersionStringProperty, value); }
        }

        public string StringLabel_Updating
        {
            get { return (string)GetValue(StringLabel_UpdatingProperty); }
            set { SetValue(StringLabel_UpdatingProperty, value); }
        }

        public string StringLabel_UserLogo
        {
            get { return (string)GetValue(StringLabel_UserLogoProperty); }
            set { SetValue(StringLabel_UserLogoProperty, value); }
        }

        public string StringLabel_WrongDate
        {
            get { return (string)GetValue(StringLabel_WrongDateProperty); }
            set { SetValue(StringLabel_WrongDateProperty, value); }
        }

        /// <summary>
        /// Last label wrapper. The class derives directly from DependencyObject rather than from a
        /// FrameworkElement, so it has no DataContext. Bindings that read these strings must
        /// therefore name this object explicitly as their source.
        /// </summary>
        public string StringLabel_Yes
        {
            get { return (string)GetValue(StringLabel_YesProperty); }
            set { SetValue(StringLabel_YesProperty, value); }
        }

        #endregion

        #region Login

        /// <summary>
        /// Login-group strings follow the same wrapper pattern. The accessors neither check nor
        /// transform the value; they only store and return it.
        /// </summary>
        public string StringLogin
        {
            get { return (string)GetValue(StringLoginProperty); }
            set { SetValue(StringLoginProperty, value); }
        }

        public string StringLogin_DefaultPassword
        {
            get { return (string)GetValue(StringLogin_DefaultPasswordProperty); }
            set { SetValue(StringLogin_DefaultPasswordProperty, value); }
        }

        public string StringLogin_DefaultUserName
        {
            get { return (string)GetValue(StringLogin_DefaultUserNameProperty); }
            set { SetValue(StringLogin_DefaultUserNameProperty, value); }
        }

        public string StringLogin_Loading
        {
            get { return (string)GetValue(StringLogin_LoadingProperty); }
            set { SetValue(StringLogin_LoadingProperty, value); }
        }

        public string StringLogin_Register
        {
            get { return (string)GetValue(StringLogin_RegisterProperty); }
            set { SetValue(StringLogin_RegisterProperty, value); }
        }

        /// <summary>
        /// Any code holding the instance can overwrite this text through the public setter. The
        /// last local value written wins, and bound elements show that value.
        /// </summary>
        public string StringLogin_RemenberPassword
        {
            get { return (string)GetValue(StringLogin_RemenberPasswordProperty); }
            set { SetValue(StringLogin_RemenberPasswordProperty, value); }
        }

        public string StringLogin_Unlogin
        {
            get { return (string)GetValue(StringLogin_UnloginProperty); }
            set { SetValue(StringLogin_UnloginProperty, value); }
        }

        #endregion

        #region Menus

        /// <summary>
        /// Menu strings are stored exactly as set. If one is bound to a MenuItem header, WPF treats
        /// an underscore in the text as an access-key marker, so the stored string controls that
        /// behaviour.
        /// </summary>
        public string StringMenu_About
        {
            get { return (string)GetValue(StringMenu_AboutProperty); }
            set { SetValue(StringMenu_AboutProperty, value); }
        }

        public string StringMenu_Account
        {
            get { return (string)GetValue(StringMenu_AccountProperty); }
            set { SetValue(StringMenu_AccountProperty, value); }
        }

        public string StringMenu_BO
        {
            get { return (string)GetValue(StringMenu_BOProperty); }
            set { SetValue(StringMenu_BOProperty, value); }
        }

        public string StringMenu_CancelTranslate
        {
            get { return (string)GetValue(StringMenu_CancelTranslateProperty); }
            set { SetValue(StringMenu_CancelTranslateProperty, value); }
        }

        public string StringMenu_Chat
        {
            get { return (string)GetValue(StringMenu_ChatProperty); }
            set { SetValue(StringMenu_ChatProperty, value); }
        }

        public string StringMenu_CloseDoubleLang
        {
            get { return (string)GetValue(StringMenu_CloseDoubleLangProperty); }
            set { SetValue(StringMenu_CloseDoubleLangProperty, value); }
        }

        public string StringMenu_DoubleLang
        {
            get { return (string)GetValue(StringMenu_DoubleLangProperty); }
            set { SetValue(StringMenu_DoubleLangProperty, value); }
        }

        public string StringMenu_DoubleLangSourceBefore
        {
            get { return (string)GetValue(StringMenu_DoubleLangSourceBeforeProperty); }
            set { SetValue(StringMenu_DoubleLangSourceBeforeProperty, value); }
        }

        public string StringMenu_DoubleLangTargetBefore
        {
            get { return (string)GetValue(StringMenu_DoubleLangTargetBeforeProperty); }
            set { SetValue(StringMenu_DoubleLangTargetBeforeProperty, value); }
        }

        public string StringMenu_ExactMode
        {
            get { return (string)GetValue(StringMenu_ExactModeProperty); }
            set { SetValue(StringMenu_ExactModeProperty, value); }
        }

        public string StringMenu_Exit
        {
            get { return (string)GetValue(StringMenu_ExitProperty); }
            set { SetValue(StringMenu_ExitProperty, value); }
        }

        public string StringMenu_Han
        {
            get { return (string)GetValue(StringMenu_HanProperty); }
            set { SetValue(StringMenu_HanProperty, value); }
        }

        public string StringMenu_HideFloatMenu
        {
            get { return (string)GetValue(StringMenu_HideFloatMenuProperty); }
            set { SetValue(StringMenu_HideFloatMenuProperty, value); }
        }

        public string StringMenu_HistoryFile
        {
            get { return (string)GetValue(StringMenu_HistoryFileProperty); }
            set { SetValue(StringMenu_HistoryFileProperty, value); }
        }

        /// <summary>
        /// DependencyPropertyDescriptor.AddValueChanged on this field lets code outside a binding
        /// observe changes to the text. The wrapper itself exposes no event.
        /// </summary>
        public string StringMenu_Language
        {
            get { return (string)GetValue(StringMenu_LanguageProperty); }
            set { SetValue(StringMenu_LanguageProperty, value); }
        }

        public string StringMenu_Logout
        {
            get { return (string)GetValue(StringMenu_LogoutProperty); }
            set { SetValue(StringMenu_LogoutProperty, value); }
        }

        public string StringMenu_ModifyPassword
        {
            get { return (string)GetValue(StringMenu_ModifyPasswordProperty); }
            set { SetValue(StringMenu_ModifyPasswordProperty, value); }
        }

        public string StringMenu_More
        {
            get { return (string)GetValue(StringMenu_MoreProperty); }
            set { SetValue(StringMenu_MoreProperty, value); }
        }

        public string StringMenu_MyMemory
        {
            get { return (string)GetValue(StringMenu_MyMemoryProperty); }
            set { SetValue(StringMenu_MyMemoryProperty, value); }
        }

        public string StringMenu_NormalMode
        {
            get { return (string)GetValue(StringMenu_NormalModeProperty); }
            set { SetValue(StringMenu_NormalModeProperty, value); }
        }

        public string StringMenu_OpenTranslatePath
        {
            get { return (string)GetValue(StringMenu_OpenTranslatePathProperty); }
            set { SetValue(StringMenu_OpenTranslatePathProperty, value); }
        }

        public string StringMenu_SetLang
        {
            get { return (string)GetValue(StringMenu_SetLangProperty); }
            set { SetValue(StringMenu_SetLangProperty, value); }
        }

        public string StringMenu_Settings
        {
            get { return (string)GetValue(StringMenu_SettingsProperty); }
            set { SetValue(StringMenu_SettingsProperty, value); }
        }

        public string StringMenu_ShowFloatMenu
        {
            get { return (string)GetValue(StringMenu_ShowFloatMenuProperty); }
            set { SetValue(StringMenu_ShowFloatMenuProperty, value); }
        }

        public string StringMenu_ShowLogin
        {
            get { return (string)GetValue(StringMenu_ShowLoginProperty); }
            set { SetValue(StringMenu_ShowLoginProperty, value); }
        }

        public string StringMenu_System
        {
            get { return (string)GetValue(StringMenu_SystemProperty); }
            set { SetValue(StringMenu_SystemProperty, value); }
        }

        /// <summary>
        /// Setting this updates every element bound to it without recreating that element. A
        /// running UI can therefore change its text by assigning new values to these properties.
        /// </summary>
        public string StringMenu_TranslateMode
        {
            get { return (string)GetValue(StringMenu_TranslateModeProperty); }
            set { SetValue(StringMenu_TranslateModeProperty, value); }
        }

        public string StringMenu_TranslateReport
        {
            get { return (string)GetValue(StringMenu_TranslateReportProperty); }
            set { SetValue(StringMenu_TranslateReportProperty, value); }
        }

        public string StringMenu_UG
        {
            get { return (string)GetValue(StringMenu_UGProperty); }
            set { SetValue(StringMenu_UGProperty, value); }
        }

        #endregion

        #region Msg

        /// <summary>
        /// Message strings, same wrapper pattern. A value that has been set is returned as-is,
        /// including empty strings, and the getter does not fall back to the default for them.
        /// </summary>
        public string StringMsg_AddMemoryLib
        {
            get { return (string)GetValue(StringMsg_AddMemoryLibProperty); }
            set { SetValue(StringMsg_AddMemoryLibProperty, value); }
        }

        public string StringMsg_AddSuccessed
        {
            get { return (string)GetValue(StringMsg_AddSuccessedProperty); }
            set { SetValue(StringMsg_AddSuccessedProperty, value); }
        }

        public string StringMsg_AddToMemoryLibSuccessed
        {
            get { return (string)GetValue(StringMsg_AddToMemoryLibSuccessedProperty); }
            set { SetValue(StringMsg_AddToMemoryLibSuccessedProperty, value); }
        }

        public string StringMsg_BackTransting
        {
            get { return (string)GetValue(StringMsg_BackTranstingProperty); }
            set { SetValue(StringMsg_BackTranstingProperty, value); }
        }

        public string StringMsg_Cancel
        {
            get { return (string)GetValue(StringMsg_CancelProperty); }
            set { SetValue(StringMsg_CancelProperty, value); }
        }

        public string StringMsg_CancelTranslateSuccessed
        {
            get { return (string)GetValue(StringMsg_CancelTranslateSuccessedProperty); }
            set { SetValue(StringMsg_CancelTranslateSuccessedProperty, value); }
        }

        public string StringMsg_ChangeLangNotExcute
        {
            get { return (string)GetValue(StringMsg_ChangeLangNotExcuteProperty); }
            set { SetValue(StringMsg_ChangeLangNotExcuteProperty, value); }
        }

        public string StringMsg_ChangeSourceLangFailed
        {
            get { return (string)GetValue(StringMsg_ChangeSourceLangFailedProperty); }
            set { SetValue(StringMsg_ChangeSourceLangFailedProperty, value); }
        }

        public string StringMsg_ChangeTargetLangFailed
        {
            get { return (string)GetValue(StringMsg_ChangeTargetLangFailedProperty); }
            set { SetValue(StringMsg_ChangeTargetLangFailedProperty, value); }
        }

        public string StringMsg_CheckTranslateLangNot
        {
            get { return (string)GetValue(StringMsg_CheckTranslateLangNotProperty); }
            set { SetValue(StringMsg_CheckTranslateLangNotProperty, value); }
        }

        public string StringMsg_CheckTranslateLangResult
        {
            get { return (string)GetValue(StringMsg_CheckTranslateLangResultProperty); }
            set { SetValue(StringMsg_CheckTranslateLangResultProperty, value); }
        }

        /// <summary>
        /// Kept as its own property rather than a variant of the plain exit message. Each message
        /// has its own key, so changing one never affects the other.
        /// </summary>
        public string StringMsg_ConfirmExitTELBEZO
        {
            get { return (string)GetValue(StringMsg_ConfirmExitTELBEZOProperty); }
            set { SetValue(StringMsg_ConfirmExitTELBEZOProperty, value); }
        }

        public string StringMsg_ConfirmExitTELBEZOWhenTranslating
        {
            get { return (string)GetValue(StringMsg_ConfirmExitTELBEZOWhenTranslatingProperty); }
            set { SetValue(StringMsg_ConfirmExitTELBEZOWhenTranslatingProperty, value); }
        }

        public string StringMsg_Continue
        {
            get { return (string)GetValue(StringMsg_ContinueProperty); }
            set { SetValue(StringMsg_ContinueProperty, value); }
        }

        public string StringMsg_DeleteSuccessed
        {
            get { return (string)GetValue(StringMsg_DeleteSuccessedProperty); }
            set { SetValue(StringMsg_DeleteSuccessedProperty, value); }
        }

        public string StringMsg_DongleEncryptException
        {
            get { return (string)GetValue(StringMsg_DongleEncryptExceptionProperty); }
            set { SetValue(StringMsg_DongleEncryptExceptionProperty, value); }
        }

        public string StringMsg_DonglePasswordIsWrongException
        {
            get { return (string)GetValue(StringMsg_DonglePasswordIsWrongExceptionProperty); }
            set { SetValue(StringMsg_DonglePasswordIsWrongExceptionProperty, value); }
        }

        public string StringMsg_DongleValidateException
        {
            get { return (string)GetValue(StringMsg_DongleValidateExceptionProperty); }
            set { SetValue(StringMsg_DongleValidateExceptionProperty, value); }
        }

        /// <summary>
        /// Like every wrapper here, the setter performs no validation of its own. Only a validation
        /// callback on the dependency property, if one is registered, could reject a value.
        /// </summary>
        public string StringMsg_DontChangeDefaultColorName
        {
            get { return (string)GetValue(StringMsg_DontChangeDefaultColorNameProperty); }
            set { SetValue(StringMsg_DontChangeDefaultColorNameProperty, value); }
        }

        public string StringMsg_DontDeleteColor
        {
            get { return (string)GetValue(StringMsg_DontDeleteColorProperty); }
            set { SetValue(StringMsg_DontDeleteColorProperty, value); }
        }

        public string StringMsg_DropLargeFile
        {
            get { return (string)GetValue(StringMsg_DropLargeFileProperty); }
            set { SetValue(StringMsg_DropLargeFileProperty, value); }
        }

        public string StringMsg_DropNullFile
        {
            get { return (string)GetValue(StringMsg_DropNullFileProperty); }
            set { SetValue(StringMsg_DropNullFileProperty, value); }
        }

        public string StringMsg_Ensure
        {
            get { return (string)GetValue(StringMsg_EnsureProperty); }
            set { SetValue(StringMsg_EnsureProperty, value); }
        }

        public string StringMsg_EnsureDeleteColor
        {
            get { return (string)GetValue(StringMsg_EnsureDeleteColorProperty); }
            set { SetValue(StringMsg_EnsureDeleteColorProperty, value); }
        }

        public string StringMsg_EnsureReplace
        {
            get { return (string)GetValue(StringMsg_EnsureReplaceProperty); }
            set { SetValue(StringMsg_EnsureReplaceProperty, value); }
        }

        public string StringMsg_EnsureSaveColorName
        {
            get { return (string)GetValue(StringMsg_EnsureSaveColorNameProperty); }
            set { SetValue(StringMsg_EnsureSaveColorNameProperty, value); }
        }

        public string StringMsg_EnterNullText
        {
            get { return (string)GetValue(StringMsg_EnterNullTextProperty); }
            set { SetValue(StringMsg_EnterNullTextProperty, value); }
        }

        public string StringMsg_EnterSameText
        {
            get { return (string)GetValue(StringMsg_EnterSameTextProperty); }
            set { SetValue(StringMsg_EnterSameTextProperty, value); }
        }

        public string StringMsg_ExitTELBEZO
        {
            get { return (string)GetValue(StringMsg_ExitTELBEZOProperty); }
            set { SetValue(StringMsg_ExitTELBEZOProperty, value); }
        }

        public string StringMsg_ExportSuccessed
        {
            get { return (string)GetValue(StringMsg_ExportSuccessedProperty); }
            set { SetValue(StringMsg_ExportSuccessedProperty, value); }
        }

        public string StringMsg_HasExistsColorName
        {
            get { return (string)GetValue(StringMsg_HasExistsColorNameProperty); }
            set { SetValue(StringMsg_HasExistsColorNameProperty, value); }
        }

        public string StringMsg_InputPasswordForModify
        {
            get { return (string)GetValue(StringMsg_InputPasswordForModifyProperty); }
            set { SetValue(StringMsg_InputPasswordForModifyProperty, value); }
        }

        /// <summary>
        /// A read inside a binding goes through the property system and does not call this getter.
        /// Setting a breakpoint here will not catch those reads.
        /// </summary>
        public string StringMsg_MainWindowIsOpen
        {
            get { return (string)GetValue(StringMsg_MainWindowIsOpenProperty); }
            set { SetValue(StringMsg_MainWindowIsOpenProperty, value); }
        }

        public string StringMsg_ModifyPasswordSuccessed
        {
            get { return (string)GetValue(StringMsg_ModifyPasswordSuccessedProperty); }
            set { SetValue(StringMsg_ModifyPasswordSuccessedProperty, value); }
        }

        public string StringMsg_ModifySuccessed
        {
            get { return (string)GetValue(StringMsg_ModifySuccessedProperty); }
            set { SetValue(StringMsg_ModifySuccessedProperty, value); }
        }

        public string StringMsg_NoMatch
        {
            get { return (string)GetValue(StringMsg_NoMatchProperty); }
            set { SetValue(StringMsg_NoMatchProperty, value); }
        }

        public string StringMsg_NotSupportFileType
        {
            get { return (string)GetValue(StringMsg_NotSupportFileTypeProperty); }
            set { SetValue(StringMsg_NotSupportFileTypeProperty, value); }
        }

        public string StringMsg_PleaseWait
        {
            get { return (string)GetValue(StringMsg_PleaseWaitProperty); }
            set { SetValue(StringMsg_PleaseWaitProperty, value); }
        }

        public string StringMsg_Quit
        {
            get { return (string)GetValue(StringMsg_QuitProperty); }
            set { SetValue(StringMsg_QuitProperty, value); }
        }

        public string StringMsg_ReplaceAllSuccessed
        {
            get { return (string)GetValue(StringMsg_ReplaceAllSuccessedProperty); }
            set { SetValue(StringMsg_ReplaceAllSuccessedProperty, value); }
        }

        public string StringMsg_ReplaceSuccessed
        {
            get { return (string)GetValue(StringMsg_ReplaceSuccessedProperty); }
            set { SetValue(StringMsg_ReplaceSuccessedProperty, value); }
        }

        public string StringMsg_SaveColorNullName
        {
            get { return (string)GetValue(StringMsg_SaveColorNullNameProperty); }
            set { SetValue(StringMsg_SaveColorNullNameProperty, value); }
        }

        /// <summary>
        /// Near the end of the message group. Ordering within a region does not matter to the
        /// property system; properties are looked up by key, not by position.
        /// </summary>
        public string StringMsg_SaveFailed
        {
            get { return (string)GetValue(StringMsg_SaveFailedProperty); }
            set { SetValue(StringMsg_SaveFailedProperty, value); }
        }

        public string StringMsg_SelectDefaultDomainType
        {
            get { return (string)GetValue(StringMsg_SelectDefaultDomainTypeProperty); }
            set { SetValue(StringMsg_SelectDefaultDomainTypeProperty, value); }
        }

        public string StringMsg_SelectMemoryLib
        {
            get { return (string)GetValue(StringMsg_SelectMemoryLibProperty); }
            set { SetValue(StringMsg_SelectMemoryLibProperty, value); }
        }

        public string StringMsg_SelectNoItems
        {
            get { return (string)GetValue(StringMsg_SelectNoItemsProperty); }
            set { SetValue(StringMsg_SelectNoItemsProperty, value); }
        }

        public string StringMsg_Tip
        {
            get { return (string)GetValue(StringMsg_TipProperty); }
            set { SetValue(StringMsg_TipProperty, value); }
        }

        public string StringMsg_Translating
        {
            get { return (string)GetValue(StringMsg_TranslatingProperty); }
            set { SetValue(StringMsg_TranslatingProperty, value); }
        }

        #endregion

        #region Window

        /// <summary>
        /// Window strings. A window title bound to one changes as soon as a new value is set on the
        /// owning thread.
        /// </summary>
        public string StringWindow_About
        {
            get { return (string)GetValue(StringWindow_AboutProperty); }
            set { SetValue(StringWindow_AboutProperty, value); }
        }

        public string StringWindow_AddMemoryLib
        {
            get { return (string)GetValue(StringWindow_AddMemoryLibProperty); }
            set { SetValue(StringWindow_AddMemoryLibProperty, value); }
        }

        public string StringWindow_AddSentencePair
        {
            get { return (string)GetValue(StringWindow_AddSentencePairProperty); }
            set { SetValue(StringWindow_AddSentencePairProperty, value); }
        }

        public string StringWindow_FindAndReplace
        {
            get { return (string)GetValue(StringWindow_FindAndReplaceProperty); }
            set { SetValue(StringWindow_FindAndReplaceProperty, value); }
        }

        public string StringWindow_FirstMemoryLib
        {
            get { return (string)GetValue(StringWindow_FirstMemoryLibProperty); }
            set { SetValue(StringWindow_FirstMemoryLibProperty, value); }
        }

        public string StringWindow_GetChatAddress
        {
            get { return (string)GetValue(StringWindow_GetChatAddressProperty); }
            set { SetValue(StringWindow_GetChatAddressProperty, value); }
        }

        public string StringWindow_ModifyPassword
        {
            get { return (string)GetValue(StringWindow_ModifyPasswordProperty); }
            set { SetValue(StringWindow_ModifyPasswordProperty, value); }
        }

        public string StringWindow_MyMemoriesAndFiles
        {
            get { return (string)GetValue(StringWindow_MyMemoriesAndFilesProperty); }
            set { SetValue(StringWindow_MyMemoriesAndFilesProperty, value); }
        }

        public string StringWindow_SelectFilePath
        {
            get { return (string)GetValue(StringWindow_SelectFilePathProperty); }
            set { SetValue(StringWindow_SelectFilePathProperty, value); }
        }

        public string StringWindow_SelectPdf
        {
            get { return (string)GetValue(StringWindow_SelectPdfProperty); }
            set { SetValue(StringWindow_SelectPdfProperty, value); }
        }

        public string StringWindow_SetLang
        {
            get { return (string)GetValue(StringWindow_SetLangProperty); }
            set { SetValue(StringWindow_SetLangProperty, value); }
        }

        /// <summary>
        /// Last wrapper. A new string added to any group needs both a ...Property field registered
        /// with type string and a wrapper of this shape, because the getter's cast assumes the
        /// stored value is a string.
        /// </summary>
        public string StringWindow_Settings
        {
            get { return (string)GetValue(StringWindow_SettingsProperty); }
            set { SetValue(StringWindow_SettingsProperty, value); }
        }

        #endregion
    }
}
