/*
 * Exposes a large set of string-valued WPF dependency properties on a DependencyObject, grouped by
 * name prefix into StringCode_, StringError_, StringFlags_ and StringLabel_ entries that UI
 * elements can bind to by name. Each CLR property is a thin wrapper. Its getter casts the
 * effective value from GetValue to string, and its setter stores a local value through SetValue;
 * both are keyed by the identifier named after the property plus Property. Because the values live
 * in the property system, bindings learn of changes without a separate change event, and they
 * reach the values without going through these wrappers. A few private fields hold a Uri and some
 * fixed strings alongside the properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Client.Basic
{
    public partial class LangUnit : DependencyObject
    {
        /// <summary>
        /// Private Uri held per instance and null until LangUnit code assigns it. It is a plain
        /// field rather than a dependency property, so reassigning it sends no change notice, and a
        /// binding on this object cannot observe it.
        /// </summary>
        private Uri _Source;

        /// <summary>
        /// Each LangUnit builds its own list on construction, holding three entries in this fixed
        /// order. Lookups such as Contains or IndexOf use ordinal, case-sensitive string equality,
        /// so a word that differs from an entry only in letter case would not match it.
        /// </summary>
        private List<string> ReplaceStrs = new List<string>() { "TELBEZO", "Nimbora", "Veltrix" };

        /// <summary>
        /// Private string that only LangUnit's own code can reassign. Like the list above, it sits
        /// outside the property system, so a new value here never reaches a binding by itself.
        /// </summary>
        private string SouthKoreaString = "Hourline";

        /// <summary>
        /// Paired by name with SouthKoreaString but stored separately, so reassigning one field
        /// leaves the other unchanged.
        /// </summary>
        private string SouthKoreaStringShort = "HL";

        #region StringCode_All DependencyProperty
        /// <summary>
        /// The getter yields the effective value chosen by the property system. A local value,
        /// written through the setter or by a binding, wins over the default from the property's
        /// metadata. StringLabel_All further down is a different property despite the shared
        /// ending, so a binding that names the wrong one still compiles and quietly shows the other
        /// text.
        /// </summary>
        public string StringCode_All
        {
            // The cast accepts null, so a property holding null reads back as null instead of
            // throwing. A non-string value in the slot would make this cast throw
            // InvalidCastException.
            get { return (string)GetValue(StringCode_AllProperty); }
            // The setter must run on the thread that created this object. DependencyObject checks
            // access in SetValue and throws InvalidOperationException from any other thread, so
            // worker code has to go through the object's Dispatcher first.
            set { SetValue(StringCode_AllProperty, value); }
        }
        #endregion

        #region StringCode_AllTranslateQuality DependencyProperty
        /// <summary>
        /// Shares the StringCode_All prefix but has its own identifier. If a copied region kept the
        /// other property's identifier, both wrappers would read and write one slot and show the
        /// same text.
        /// </summary>
        public string StringCode_AllTranslateQuality
        {
            get { return (string)GetValue(StringCode_AllTranslateQualityProperty); }
            set { SetValue(StringCode_AllTranslateQualityProperty, value); }
        }
        #endregion

        #region StringCode_CheckPasswordLength DependencyProperty
        /// <summary>
        /// Bindings declared in XAML call GetValue and SetValue directly and bypass this wrapper. A
        /// check or log line added to this getter or setter would therefore not run for bound
        /// updates. Logic that must always run belongs in a property-changed callback registered
        /// with the property.
        /// </summary>
        public string StringCode_CheckPasswordLength
        {
            get { return (string)GetValue(StringCode_CheckPasswordLengthProperty); }
            set { SetValue(StringCode_CheckPasswordLengthProperty, value); }
        }
        #endregion

        #region StringCode_CheckPasswordRule DependencyProperty
        /// <summary>
        /// Assigning the string the property already holds leaves the effective value unchanged,
        /// and the property system raises no change for it. For example, setting the same text
        /// twice updates bound targets once, on the first call only.
        /// </summary>
        public string StringCode_CheckPasswordRule
        {
            get { return (string)GetValue(StringCode_CheckPasswordRuleProperty); }
            set { SetValue(StringCode_CheckPasswordRuleProperty, value); }
        }
        #endregion

        #region StringCode_Computer DependencyProperty
        /// <summary>
        /// LangUnit derives from DependencyObject, so a Binding with an instance as Source and Path
        /// StringCode_Computer follows later assignments here without INotifyPropertyChanged.
        /// </summary>
        public string StringCode_Computer
        {
            get { return (string)GetValue(StringCode_ComputerProperty); }
            set { SetValue(StringCode_ComputerProperty, value); }
        }
        #endregion

        #region StringCode_DateTo DependencyProperty
        /// <summary>
        /// ClearValue with this property's identifier drops the local value, and the getter then
        /// returns the registered default again.
        /// </summary>
        public string StringCode_DateTo
        {
            get { return (string)GetValue(StringCode_DateToProperty); }
            set { SetValue(StringCode_DateToProperty, value); }
        }
        #endregion

        #region StringCode_DemoFileType DependencyProperty
        /// <summary>
        /// Assigning through this setter replaces a one-way binding that targets this property on
        /// the same instance, so later source changes stop arriving. SetCurrentValue changes the
        /// value while keeping such a binding in place.
        /// </summary>
        public string StringCode_DemoFileType
        {
            get { return (string)GetValue(StringCode_DemoFileTypeProperty); }
            set { SetValue(StringCode_DemoFileTypeProperty, value); }
        }
        #endregion

        #region StringCode_DeskTop DependencyProperty
        /// <summary>
        /// XAML processing finds the identifier by appending Property to the wrapper's name.
        /// StringCode_DeskTop and StringCode_DeskTopProperty must therefore be renamed together, or
        /// setting the attribute in markup stops working.
        /// </summary>
        public string StringCode_DeskTop
        {
            get { return (string)GetValue(StringCode_DeskTopProperty); }
            set { SetValue(StringCode_DeskTopProperty, value); }
        }
        #endregion

        #region StringCode_EnsureNewPassword DependencyProperty
        /// <summary>
        /// This property and the next two ...Password properties sit side by side with similar
        /// names, and each passes its own identifier. Swapping identifiers between them would show
        /// one property's text under another's name, with no compile error.
        /// </summary>
        public string StringCode_EnsureNewPassword
        {
            get { return (string)GetValue(StringCode_EnsureNewPasswordProperty); }
            set { SetValue(StringCode_EnsureNewPasswordProperty, value); }
        }
        #endregion

        #region StringCode_InputNewPassword DependencyProperty
        public string StringCode_InputNewPassword
        {
            get { return (string)GetValue(StringCode_InputNewPasswordProperty); }
            set { SetValue(StringCode_InputNewPasswordProperty, value); }
        }
        #endregion

        #region StringCode_InputOldPassword DependencyProperty
        /// <summary>
        /// Values are stored per instance. All LangUnit objects share the identifier, but each
        /// instance holds its own value, so setting it on one leaves the others unchanged.
        /// </summary>
        public string StringCode_InputOldPassword
        {
            get { return (string)GetValue(StringCode_InputOldPasswordProperty); }
            set { SetValue(StringCode_InputOldPasswordProperty, value); }
        }
        #endregion

        #region StringCode_OldAndNewPasswordIsSame DependencyProperty
        /// <summary>
        /// Opposite in name to StringCode_OldAndNewPasswordNotSame, which follows. The two are
        /// independent slots, and neither getter derives its text from the other.
        /// </summary>
        public string StringCode_OldAndNewPasswordIsSame
        {
            get { return (string)GetValue(StringCode_OldAndNewPasswordIsSameProperty); }
            set { SetValue(StringCode_OldAndNewPasswordIsSameProperty, value); }
        }
        #endregion

        #region StringCode_OldAndNewPasswordNotSame DependencyProperty
        /// <summary>
        /// A read returns whatever was last stored here, however its counterpart above is set.
        /// Keeping the two filled consistently is left to the code that assigns them.
        /// </summary>
        public string StringCode_OldAndNewPasswordNotSame
        {
            get { return (string)GetValue(StringCode_OldAndNewPasswordNotSameProperty); }
            set { SetValue(StringCode_OldAndNewPasswordNotSameProperty, value); }
        }
        #endregion

        #region StringCode_Recent7 DependencyProperty
        /// <summary>
        /// The digit is part of the property name, and binding paths are resolved by name at run
        /// time. A path spelled differently fails without a build error and leaves only a binding
        /// error in the debug output.
        /// </summary>
        public string StringCode_Recent7
        {
            get { return (string)GetValue(StringCode_Recent7Property); }
            set { SetValue(StringCode_Recent7Property, value); }
        }
        #endregion

        #region StringError_AccountLoginedOnOtherPlace DependencyProperty
        /// <summary>
        /// First of the StringError_ properties. Each holds only a string, so reading one gives
        /// text, not an exception object or an error code.
        /// </summary>
        public string StringError_AccountLoginedOnOtherPlace
        {
            get { return (string)GetValue(StringError_AccountLoginedOnOtherPlaceProperty); }
            set { SetValue(StringError_AccountLoginedOnOtherPlaceProperty, value); }
        }
        #endregion

        #region StringError_ChatAddressError DependencyProperty
        /// <summary>
        /// GetValue checks thread access just as SetValue does, so even reading this from a
        /// background thread throws InvalidOperationException. Read it on the creating thread;
        /// because strings are immutable, the result can then be handed to other threads.
        /// </summary>
        public string StringError_ChatAddressError
        {
            get { return (string)GetValue(StringError_ChatAddressErrorProperty); }
            set { SetValue(StringError_ChatAddressErrorProperty, value); }
        }
        #endregion

        #region StringError_ClientManagerDisConnected DependencyProperty
        /// <summary>
        /// Bindings must use this name letter for letter. Code that refers to it through
        /// nameof(StringError_ClientManagerDisConnected) follows a rename, while string paths in
        /// XAML do not.
        /// </summary>
        public string StringError_ClientManagerDisConnected
        {
            get { return (string)GetValue(StringError_ClientManagerDisConnectedProperty); }
            set { SetValue(StringError_ClientManagerDisConnectedProperty, value); }
        }
        #endregion

        #region StringError_CommunicationException DependencyProperty
        /// <summary>
        /// Assigning null is accepted for a string property and stores null as a local value.
        /// Unlike ClearValue, this makes the getter return null even when the registered default is
        /// some other string.
        /// </summary>
        public string StringError_CommunicationException
        {
            get { return (string)GetValue(StringError_CommunicationExceptionProperty); }
            set { SetValue(StringError_CommunicationExceptionProperty, value); }
        }
        #endregion

        #region StringError_ConfirmToRestart DependencyProperty
        public string StringError_ConfirmToRestart
        {
            get { return (string)GetValue(StringError_ConfirmToRestartProperty); }
            set { SetValue(StringError_ConfirmToRestartProperty, value); }
        }
        #endregion

        #region StringError_TELBEZOHasRun DependencyProperty
        /// <summary>
        /// Declared before StringError_DocumentHandlingException rather than in name order.
        /// Declaration order has no effect on behaviour, so these regions can be moved or sorted
        /// freely.
        /// </summary>
        public string StringError_TELBEZOHasRun
        {
            get { return (string)GetValue(StringError_TELBEZOHasRunProperty); }
            set { SetValue(StringError_TELBEZOHasRunProperty, value); }
        }
        #endregion

        #region StringError_TELBEZOHasRunCancel DependencyProperty
        /// <summary>
        /// A separate property from StringError_TELBEZOHasRun just above. Reading it never falls
        /// back to the shorter name's value when this one is unset.
        /// </summary>
        public string StringError_TELBEZOHasRunCancel
        {
            get { return (string)GetValue(StringError_TELBEZOHasRunCancelProperty); }
            set { SetValue(StringError_TELBEZOHasRunCancelProperty, value); }
        }
        #endregion

        #region StringError_DocumentHandlingException DependencyProperty
        public string StringError_DocumentHandlingException
        {
            get { return (string)GetValue(StringError_DocumentHandlingExceptionProperty); }
            set { SetValue(StringError_DocumentHandlingExceptionProperty, value); }
        }
        #endregion

        #region StringError_DongleIsNotFoundException DependencyProperty
        /// <summary>
        /// DependencyPropertyDescriptor.FromProperty with this identifier, followed by
        /// AddValueChanged, lets outside code watch this value without a binding. Such handlers
        /// should be removed again, because the descriptor keeps a reference to each handler it was
        /// given.
        /// </summary>
        public string StringError_DongleIsNotFoundException
        {
            get { return (string)GetValue(StringError_DongleIsNotFoundExceptionProperty); }
            set { SetValue(StringError_DongleIsNotFoundExceptionProperty, value); }
        }
        #endregion

        #region StringError_DueDateIsExpiredException DependencyProperty
        public string StringError_DueDateIsExpiredException
        {
            get { return (string)GetValue(StringError_DueDateIsExpiredExceptionProperty); }
            set { SetValue(StringError_DueDateIsExpiredExceptionProperty, value); }
        }
        #endregion

        #region StringError_EndpointNotFoundException DependencyProperty
        /// <summary>
        /// A TwoWay binding that uses this object as source writes edited text back through the
        /// property system. It bypasses this setter in the same way bound reads bypass the getter.
        /// </summary>
        public string StringError_EndpointNotFoundException
        {
            get { return (string)GetValue(StringError_EndpointNotFoundExceptionProperty); }
            set { SetValue(StringError_EndpointNotFoundExceptionProperty, value); }
        }
        #endregion

        #region StringError_ExportFileFailed DependencyProperty
        public string StringError_ExportFileFailed
        {
            get { return (string)GetValue(StringError_ExportFileFailedProperty); }
            set { SetValue(StringError_ExportFileFailedProperty, value); }
        }
        #endregion

        #region StringError_FaultException DependencyProperty
        /// <summary>
        /// Stored strings are compared by value. Storing a new string instance with the same
        /// characters counts as no change and triggers no update to bound targets.
        /// </summary>
        public string StringError_FaultException
        {
            get { return (string)GetValue(StringError_FaultExceptionProperty); }
            set { SetValue(StringError_FaultExceptionProperty, value); }
        }
        #endregion

        #region StringError_FileHasNoWordsException DependencyProperty
        public string StringError_FileHasNoWordsException
        {
            get { return (string)GetValue(StringError_FileHasNoWordsExceptionProperty); }
            set { SetValue(StringError_FileHasNoWordsExceptionProperty, value); }
        }
        #endregion

        #region StringError_FileTypeIsNotSupportedException DependencyProperty
        /// <summary>
        /// The wrapper does no checking of its own, so any string is stored as given. An empty
        /// string is a real local value, not the same as an unset property, and ClearValue is what
        /// returns the property to its default.
        /// </summary>
        public string StringError_FileTypeIsNotSupportedException
        {
            get { return (string)GetValue(StringError_FileTypeIsNotSupportedExceptionProperty); }
            set { SetValue(StringError_FileTypeIsNotSupportedExceptionProperty, value); }
        }
        #endregion

        #region StringError_ImportFileFailed DependencyProperty
        public string StringError_ImportFileFailed
        {
            get { return (string)GetValue(StringError_ImportFileFailedProperty); }
            set { SetValue(StringError_ImportFileFailedProperty, value); }
        }
        #endregion

        #region StringError_MachineCodeOverLimitException DependencyProperty
        /// <summary>
        /// Each read goes through the property system's lookup rather than a backing field. Code
        /// that needs the text many times in a loop can read it once into a local.
        /// </summary>
        public string StringError_MachineCodeOverLimitException
        {
            get { return (string)GetValue(StringError_MachineCodeOverLimitExceptionProperty); }
            set { SetValue(StringError_MachineCodeOverLimitExceptionProperty, value); }
        }
        #endregion

        #region StringError_MemoryItemAlreadyExistException DependencyProperty
        public string StringError_MemoryItemAlreadyExistException
        {
            get { return (string)GetValue(StringError_MemoryItemAlreadyExistExceptionProperty); }
            set { SetValue(StringError_MemoryItemAlreadyExistExceptionProperty, value); }
        }
        #endregion

        #region StringError_MemoryLibAlreadyExistException DependencyProperty
        /// <summary>
        /// Differs from StringError_MemoryItemAlreadyExistException by one word only. The two are
        /// separate slots, so binding the wrong one shows the other's text without any error.
        /// </summary>
        public string StringError_MemoryLibAlreadyExistException
        {
            get { return (string)GetValue(StringError_MemoryLibAlreadyExistExceptionProperty); }
            set { SetValue(StringError_MemoryLibAlreadyExistExceptionProperty, value); }
        }
        #endregion

        #region StringError_NotSupportOcrException DependencyProperty
        public string StringError_NotSupportOcrException
        {
            get { return (string)GetValue(StringError_NotSupportOcrExceptionProperty); }
            set { SetValue(StringError_NotSupportOcrExceptionProperty, value); }
        }
        #endregion

        #region StringError_PasswordHasInvalidCharException DependencyProperty
        /// <summary>
        /// First of five StringError_Password... properties in a row. All five follow the same
        /// get/set pattern and differ only in the identifier they pass.
        /// </summary>
        public string StringError_PasswordHasInvalidCharException
        {
            get { return (string)GetValue(StringError_PasswordHasInvalidCharExceptionProperty); }
            set { SetValue(StringError_PasswordHasInvalidCharExceptionProperty, value); }
        }
        #endregion

        #region StringError_PasswordIsNullException DependencyProperty
        public string StringError_PasswordIsNullException
        {
            get { return (string)GetValue(StringError_PasswordIsNullExceptionProperty); }
            set { SetValue(StringError_PasswordIsNullExceptionProperty, value); }
        }
        #endregion

        #region StringError_PasswordIsWrongException DependencyProperty
        public string StringError_PasswordIsWrongException
        {
            get { return (string)GetValue(StringError_PasswordIsWrongExceptionProperty); }
            set { SetValue(StringError_PasswordIsWrongExceptionProperty, value); }
        }
        #endregion

        #region StringError_PasswordLengthException DependencyProperty
        public string StringError_PasswordLengthException
        {
            get { return (string)GetValue(StringError_PasswordLengthExceptionProperty); }
            set { SetValue(StringError_PasswordLengthExceptionProperty, value); }
        }
        #endregion

        #region StringError_PasswordMustHasOneCharException DependencyProperty
        /// <summary>
        /// Last of the five StringError_Password... properties, followed by
        /// StringError_PdfIsEncryptedException.
        /// </summary>
        public string StringError_PasswordMustHasOneCharException
        {
            get { return (string)GetValue(StringError_PasswordMustHasOneCharExceptionProperty); }
            set { SetValue(StringError_PasswordMustHasOneCharExceptionProperty, value); }
        }
        #endregion

        #region StringError_PdfIsEncryptedException DependencyProperty
        public string StringError_PdfIsEncryptedException
        {
            get { return (string)GetValue(StringError_PdfIsEncryptedExceptionProperty); }
            set { SetValue(StringError_PdfIsEncryptedExceptionProperty, value); }
        }
        #endregion

        #region StringError_ServerConnectedFailed DependencyProperty
        /// <summary>
        /// A value can be stored here before any UI exists, since a DependencyObject needs no
        /// visual tree. A binding attached later reads the current value at once.
        /// </summary>
        public string StringError_ServerConnectedFailed
        {
            get { return (string)GetValue(StringError_ServerConnectedFailedProperty); }
            set { SetValue(StringError_ServerConnectedFailedProperty, value); }
        }
        #endregion

        #region StringError_SessionDoNotExistException DependencyProperty
        public string StringError_SessionDoNotExistException
        {
            get { return (string)GetValue(StringError_SessionDoNotExistExceptionProperty); }
            set { SetValue(StringError_SessionDoNotExistExceptionProperty, value); }
        }
        #endregion

        #region StringError_STSDBException DependencyProperty
        /// <summary>
        /// ReadLocalValue with this identifier returns DependencyProperty.UnsetValue when no local
        /// value was set. That is how code can tell "never assigned" apart from "assigned null",
        /// which the getter alone cannot do.
        /// </summary>
        public string StringError_STSDBException
        {
            get { return (string)GetValue(StringError_STSDBExceptionProperty); }
            set { SetValue(StringError_STSDBExceptionProperty, value); }
        }
        #endregion

        #region StringError_TranslateTimeOut DependencyProperty
        public string StringError_TranslateTimeOut
        {
            get { return (string)GetValue(StringError_TranslateTimeOutProperty); }
            set { SetValue(StringError_TranslateTimeOutProperty, value); }
        }
        #endregion

        #region StringError_UnHandleError DependencyProperty
        public string StringError_UnHandleError
        {
            get { return (string)GetValue(StringError_UnHandleErrorProperty); }
            set { SetValue(StringError_UnHandleErrorProperty, value); }
        }
        #endregion

        #region StringError_UpdateError DependencyProperty
        public string StringError_UpdateError
        {
            get { return (string)GetValue(StringError_UpdateErrorProperty); }
            set { SetValue(StringError_UpdateErrorProperty, value); }
        }
        #endregion

        #region StringError_UpdateFailed DependencyProperty
        /// <summary>
        /// Independent of StringError_UpdateError above. The getter returns only this slot's value,
        /// whatever the other one holds.
        /// </summary>
        public string StringError_UpdateFailed
        {
            get { return (string)GetValue(StringError_UpdateFailedProperty); }
            set { SetValue(StringError_UpdateFailedProperty, value); }
        }
        #endregion

        #region StringError_UserNameDoNotExistException DependencyProperty
        public string StringError_UserNameDoNotExistException
        {
            get { return (string)GetValue(StringError_UserNameDoNotExistExceptionProperty); }
            set { SetValue(StringError_UserNameDoNotExistExceptionProperty, value); }
        }
        #endregion

        #region StringError_UserNameIsNullException DependencyProperty
        public string StringError_UserNameIsNullException
        {
            get { return (string)GetValue(StringError_UserNameIsNullExceptionProperty); }
            set { SetValue(StringError_UserNameIsNullExceptionProperty, value); }
        }
        #endregion

        #region StringError_UserNameLockedException DependencyProperty
        /// <summary>
        /// A OneTime binding reads this value once when it attaches, so later assignments are not
        /// seen by it. OneWay or TwoWay bindings keep following the property.
        /// </summary>
        public string StringError_UserNameLockedException
        {
            get { return (string)GetValue(StringError_UserNameLockedExceptionProperty); }
            set { SetValue(StringError_UserNameLockedExceptionProperty, value); }
        }
        #endregion

        #region StringError_UserNameOrPasswordIsWrongException DependencyProperty
        public string StringError_UserNameOrPasswordIsWrongException
        {
            get { return (string)GetValue(StringError_UserNameOrPasswordIsWrongExceptionProperty); }
            set { SetValue(StringError_UserNameOrPasswordIsWrongExceptionProperty, value); }
        }
        #endregion

        #region StringError_UserNotLoginedException DependencyProperty
        public string StringError_UserNotLoginedException
        {
            get { return (string)GetValue(StringError_UserNotLoginedExceptionProperty); }
            set { SetValue(StringError_UserNotLoginedExceptionProperty, value); }
        }
        #endregion

        #region StringError_WcfTimeOut DependencyProperty
        /// <summary>
        /// Separate from StringError_TranslateTimeOut, although both names end in TimeOut. Each
        /// getter reads only its own identifier.
        /// </summary>
        public string StringError_WcfTimeOut
        {
            get { return (string)GetValue(StringError_WcfTimeOutProperty); }
            set { SetValue(StringError_WcfTimeOutProperty, value); }
        }
        #endregion

        #region StringError_WordsIsNotEnoughException DependencyProperty
        public string StringError_WordsIsNotEnoughException
        {
            get { return (string)GetValue(StringError_WordsIsNotEnoughExceptionProperty); }
            set { SetValue(StringError_WordsIsNotEnoughExceptionProperty, value); }
        }
        #endregion

        #region StringError_WrongAppTypeException DependencyProperty
        public string StringError_WrongAppTypeException
        {
            get { return (string)GetValue(StringError_WrongAppTypeExceptionProperty); }
            set { SetValue(StringError_WrongAppTypeExceptionProperty, value); }
        }
        #endregion

        #region StringError_WrongDomainTypeException DependencyProperty
        /// <summary>
        /// Last of the StringError_ properties, and separate from StringError_WrongAppTypeException
        /// just above.
        /// </summary>
        public string StringError_WrongDomainTypeException
        {
            get { return (string)GetValue(StringError_WrongDomainTypeExceptionProperty); }
            set { SetValue(StringError_WrongDomainTypeExceptionProperty, value); }
        }
        #endregion

        #region StringFlags_AR DependencyProperty
        /// <summary>
        /// Starts the StringFlags_ group, which runs to StringFlags_ZT: 32 properties in
        /// alphabetical order of their suffixes, each a plain string slot like the rest.
        /// </summary>
        public string StringFlags_AR
        {
            get { return (string)GetValue(StringFlags_ARProperty); }
            set { SetValue(StringFlags_ARProperty, value); }
        }
        #endregion

        #region StringFlags_BG DependencyProperty
        public string StringFlags_BG
        {
            get { return (string)GetValue(StringFlags_BGProperty); }
            set { SetValue(StringFlags_BGProperty, value); }
        }
        #endregion

        #region StringFlags_BO DependencyProperty
        public string StringFlags_BO
        {
            get { return (string)GetValue(StringFlags_BOProperty); }
            set { SetValue(StringFlags_BOProperty, value); }
        }
        #endregion

        #region StringFlags_CS DependencyProperty
        /// <summary>
        /// When this returns null, a binding shows its TargetNullValue instead, if it sets one;
        /// otherwise the target receives null.
        /// </summary>
        public string StringFlags_CS
        {
            get { return (string)GetValue(StringFlags_CSProperty); }
            set { SetValue(StringFlags_CSProperty, value); }
        }
        #endregion

        #region StringFlags_DA DependencyProperty
        public string StringFlags_DA
        {
            get { return (string)GetValue(StringFlags_DAProperty); }
            set { SetValue(StringFlags_DAProperty, value); }
        }
        #endregion

        #region StringFlags_DE DependencyProperty
        public string StringFlags_DE
        {
            get { return (string)GetValue(StringFlags_DEProperty); }
            set { SetValue(StringFlags_DEProperty, value); }
        }
        #endregion

        #region StringFlags_EN DependencyProperty
        /// <summary>
        /// If a binding targets this property and code then calls ClearValue with
        /// StringFlags_ENProperty, the binding is removed together with the local value. A later
        /// read returns the default, not the earlier bound text.
        /// </summary>
        public string StringFlags_EN
        {
            get { return (string)GetValue(StringFlags_ENProperty); }
            set { SetValue(StringFlags_ENProperty, value); }
        }
        #endregion

        #region StringFlags_ES DependencyProperty
        public string StringFlags_ES
        {
            get { return (string)GetValue(StringFlags_ESProperty); }
            set { SetValue(StringFlags_ESProperty, value); }
        }
        #endregion

        #region StringFlags_FA DependencyProperty
        public string StringFlags_FA
        {
            get { return (string)GetValue(StringFlags_FAProperty); }
            set { SetValue(StringFlags_FAProperty, value); }
        }
        #endregion

        #region StringFlags_FI DependencyProperty
        public string StringFlags_FI
        {
            get { return (string)GetValue(StringFlags_FIProperty); }
            set { SetValue(StringFlags_FIProperty, value); }
        }
        #endregion

        #region StringFlags_FR DependencyProperty
        /// <summary>
        /// Setting through reflection on this CLR property, such as with PropertyInfo.SetValue,
        /// does run this setter, unlike bindings and XAML attribute setting.
        /// </summary>
        public string StringFlags_FR
        {
            get { return (string)GetValue(StringFlags_FRProperty); }
            set { SetValue(StringFlags_FRProperty, value); }
        }
        #endregion

        #region StringFlags_HE DependencyProperty
        public string StringFlags_HE
        {
            get { return (string)GetValue(StringFlags_HEProperty); }
            set { SetValue(StringFlags_HEProperty, value); }
        }
        #endregion

        #region StringFlags_ID DependencyProperty
        public string StringFlags_ID
        {
            get { return (string)GetValue(StringFlags_IDProperty); }
            set { SetValue(StringFlags_IDProperty, value); }
        }
        #endregion

        #region StringFlags_IT DependencyProperty
        public string StringFlags_IT
        {
            get { return (string)GetValue(StringFlags_ITProperty); }
            set { SetValue(StringFlags_ITProperty, value); }
        }
        #endregion

        #region StringFlags_JA DependencyProperty
        /// <summary>
        /// The identifier is shared by all instances, but this value is not. Two LangUnit objects
        /// can hold different text for StringFlags_JA at the same time.
        /// </summary>
        public string StringFlags_JA
        {
            get { return (string)GetValue(StringFlags_JAProperty); }
            set { SetValue(StringFlags_JAProperty, value); }
        }
        #endregion

        #region StringFlags_KO DependencyProperty
        public string StringFlags_KO
        {
            get { return (string)GetValue(StringFlags_KOProperty); }
            set { SetValue(StringFlags_KOProperty, value); }
        }
        #endregion

        #region StringFlags_LO DependencyProperty
        public string StringFlags_LO
        {
            get { return (string)GetValue(StringFlags_LOProperty); }
            set { SetValue(StringFlags_LOProperty, value); }
        }
        #endregion

        #region StringFlags_MN DependencyProperty
        public string StringFlags_MN
        {
            get { return (string)GetValue(StringFlags_MNProperty); }
            set { SetValue(StringFlags_MNProperty, value); }
        }
        #endregion

        #region StringFlags_MS DependencyProperty
        /// <summary>
        /// Reading returns the same string reference that was stored, so comparing two reads with
        /// == compares characters, as always for string in C#.
        /// </summary>
        public string StringFlags_MS
        {
            get { return (string)GetValue(StringFlags_MSProperty); }
            set { SetValue(StringFlags_MSProperty, value); }
        }
        #endregion

        #region StringFlags_MY DependencyProperty
        public string StringFlags_MY
        {
            get { return (string)GetValue(StringFlags_MYProperty); }
            set { SetValue(StringFlags_MYProperty, value); }
        }
        #endregion

        #region StringFlags_NL DependencyProperty
        public string StringFlags_NL
        {
            get { return (string)GetValue(StringFlags_NLProperty); }
            set { SetValue(StringFlags_NLProperty, value); }
        }
        #endregion

        #region StringFlags_NO DependencyProperty
        public string StringFlags_NO
        {
            get { return (string)GetValue(StringFlags_NOProperty); }
            set { SetValue(StringFlags_NOProperty, value); }
        }
        #endregion

        #region StringFlags_PL DependencyProperty
        public string StringFlags_PL
        {
            get { return (string)GetValue(StringFlags_PLProperty); }
            set { SetValue(StringFlags_PLProperty, value); }
        }
        #endregion

        #region StringFlags_PT DependencyProperty
        public string StringFlags_PT
        {
            get { return (string)GetValue(StringFlags_PTProperty); }
            set { SetValue(StringFlags_PTProperty, value); }
        }
        #endregion

        #region StringFlags_RU DependencyProperty
        /// <summary>
        /// Assigning from code changes the value immediately for this instance. Bound targets on
        /// the same thread see the new text as the property system propagates the change.
        /// </summary>
        public string StringFlags_RU
        {
            get { return (string)GetValue(StringFlags_RUProperty); }
            set { SetValue(StringFlags_RUProperty, value); }
        }
        #endregion

        #region StringFlags_SR DependencyProperty
        public string StringFlags_SR
        {
            get { return (string)GetValue(StringFlags_SRProperty); }
            set { SetValue(StringFlags_SRProperty, value); }
        }
        #endregion

        #region StringFlags_TH DependencyProperty
        public string StringFlags_TH
        {
            get { return (string)GetValue(StringFlags_THProperty); }
            set { SetValue(StringFlags_THProperty, value); }
        }
        #endregion

        #region StringFlags_TR DependencyProperty
        public string StringFlags_TR
        {
            get { return (string)GetValue(StringFlags_TRProperty); }
            set { SetValue(StringFlags_TRProperty, value); }
        }
        #endregion

        #region StringFlags_UG DependencyProperty
        public string StringFlags_UG
        {
            get { return (string)GetValue(StringFlags_UGProperty); }
            set { SetValue(StringFlags_UGProperty, value); }
        }
        #endregion

        #region StringFlags_VI DependencyProperty
        public string StringFlags_VI
        {
            get { return (string)GetValue(StringFlags_VIProperty); }
            set { SetValue(StringFlags_VIProperty, value); }
        }
        #endregion

        #region StringFlags_ZS DependencyProperty
        public string StringFlags_ZS
        {
            get { return (string)GetValue(StringFlags_ZSProperty); }
            set { SetValue(StringFlags_ZSProperty, value); }
        }
        #endregion

        #region StringFlags_ZT DependencyProperty
        /// <summary>
        /// Closes the StringFlags_ group. A new flag needs both a wrapper and a matching
        /// ...Property identifier, since the wrapper's GetValue and SetValue calls cannot compile
        /// without it.
        /// </summary>
        public string StringFlags_ZT
        {
            get { return (string)GetValue(StringFlags_ZTProperty); }
            set { SetValue(StringFlags_ZTProperty, value); }
        }
        #endregion

        #region StringLabel_AboutAllowContent DependencyProperty
        /// <summary>
        /// Starts the StringLabel_ group, which holds the most properties of the four prefixes here
        /// and uses the same get/set pattern as the others.
        /// </summary>
        public string StringLabel_AboutAllowContent
        {
            get { return (string)GetValue(StringLabel_AboutAllowContentProperty); }
            set { SetValue(StringLabel_AboutAllowContentProperty, value); }
        }
        #endregion

        #region StringLabel_AboutBasic DependencyProperty
        public string StringLabel_AboutBasic
        {
            get { return (string)GetValue(StringLabel_AboutBasicProperty); }
            set { SetValue(StringLabel_AboutBasicProperty, value); }
        }
        #endregion

        #region StringLabel_AboutBasicKR DependencyProperty
        /// <summary>
        /// A separate property from StringLabel_AboutBasic. The getter never falls back to the
        /// value without KR when this one is unset, so each must be filled on its own.
        /// </summary>
        public string StringLabel_AboutBasicKR
        {
            get { return (string)GetValue(StringLabel_AboutBasicKRProperty); }
            set { SetValue(StringLabel_AboutBasicKRProperty, value); }
        }
        #endregion

        #region StringLabel_AboutCompany DependencyProperty
        public string StringLabel_AboutCompany
        {
            get { return (string)GetValue(StringLabel_AboutCompanyProperty); }
            set { SetValue(StringLabel_AboutCompanyProperty, value); }
        }
        #endregion

        #region StringLabel_AboutCompanyKR DependencyProperty
        /// <summary>
        /// Paired by name with StringLabel_AboutCompany, with the same rule: two identifiers, two
        /// values, and no fallback between them.
        /// </summary>
        public string StringLabel_AboutCompanyKR
        {
            get { return (string)GetValue(StringLabel_AboutCompanyKRProperty); }
            set { SetValue(StringLabel_AboutCompanyKRProperty, value); }
        }
        #endregion

        #region StringLabel_AboutCompanyWebSite DependencyProperty
        /// <summary>
        /// Stored as a plain string. Nothing in the wrapper parses it as a Uri, so text that is not
        /// a valid address is stored unchanged and only fails where some other code converts it.
        /// </summary>
        public string StringLabel_AboutCompanyWebSite
        {
            get { return (string)GetValue(StringLabel_AboutCompanyWebSiteProperty); }
            set { SetValue(StringLabel_AboutCompanyWebSiteProperty, value); }
        }
        #endregion

        #region StringLabel_AboutCompanyWebSiteKR DependencyProperty
        public string StringLabel_AboutCompanyWebSiteKR
        {
            get { return (string)GetValue(StringLabel_AboutCompanyWebSiteKRProperty); }
            set { SetValue(StringLabel_AboutCompanyWebSiteKRProperty, value); }
        }
        #endregion

        #region StringLabel_AboutLicenseContent DependencyProperty
        public string StringLabel_AboutLicenseContent
        {
            get { return (string)GetValue(StringLabel_AboutLicenseContentProperty); }
            set { SetValue(StringLabel_AboutLicenseContentProperty, value); }
        }
        #endregion

        #region StringLabel_AboutVersion DependencyProperty
        public string StringLabel_AboutVersion
        {
            get { return (string)GetValue(StringLabel_AboutVersionProperty); }
            set { SetValue(StringLabel_AboutVersionProperty, value); }
        }
        #endregion

        #region StringLabel_AboutViewLicense DependencyProperty
        public string StringLabel_AboutViewLicense
        {
            get { return (string)GetValue(StringLabel_AboutViewLicenseProperty); }
            set { SetValue(StringLabel_AboutViewLicenseProperty, value); }
        }
        #endregion

        #region StringLabel_AboutViewLicenseKR DependencyProperty
        /// <summary>
        /// The last of the ...KR label pairs in this group. Its partner
        /// StringLabel_AboutViewLicense sits just above and is read independently.
        /// </summary>
        public string StringLabel_AboutViewLicenseKR
        {
            get { return (string)GetValue(StringLabel_AboutViewLicenseKRProperty); }
            set { SetValue(StringLabel_AboutViewLicenseKRProperty, value); }
        }
        #endregion

        #region StringLabel_AboutWeb DependencyProperty
        public string StringLabel_AboutWeb
        {
            get { return (string)GetValue(StringLabel_AboutWebProperty); }
            set { SetValue(StringLabel_AboutWebProperty, value); }
        }
        #endregion

        #region StringLabel_Add DependencyProperty
        public string StringLabel_Add
        {
            get { return (string)GetValue(StringLabel_AddProperty); }
            set { SetValue(StringLabel_AddProperty, value); }
        }
        #endregion

        #region StringLabel_AddLocalBackImage DependencyProperty
        public string StringLabel_AddLocalBackImage
        {
            get { return (string)GetValue(StringLabel_AddLocalBackImageProperty); }
            set { SetValue(StringLabel_AddLocalBackImageProperty, value); }
        }
        #endregion

        #region StringLabel_AddorModifySentence DependencyProperty
        /// <summary>
        /// The lower-case "or" is part of the property name as it stands, and binding paths have to
        /// repeat it exactly.
        /// </summary>
        public string StringLabel_AddorModifySentence
        {
            get { return (string)GetValue(StringLabel_AddorModifySentenceProperty); }
            set { SetValue(StringLabel_AddorModifySentenceProperty, value); }
        }
        #endregion

        #region StringLabel_AddSentencePair DependencyProperty
        public string StringLabel_AddSentencePair
        {
            get { return (string)GetValue(StringLabel_AddSentencePairProperty); }
            set { SetValue(StringLabel_AddSentencePairProperty, value); }
        }
        #endregion

        #region StringLabel_AddToMemory DependencyProperty
        public string StringLabel_AddToMemory
        {
            get { return (string)GetValue(StringLabel_AddToMemoryProperty); }
            set { SetValue(StringLabel_AddToMemoryProperty, value); }
        }
        #endregion

        #region StringLabel_AfterTranslate DependencyProperty
        public string StringLabel_AfterTranslate
        {
            get { return (string)GetValue(StringLabel_AfterTranslateProperty); }
            set { SetValue(StringLabel_AfterTranslateProperty, value); }
        }
        #endregion

        #region StringLabel_All DependencyProperty
        /// <summary>
        /// Unrelated to StringCode_All at the top despite the shared ending. Each name has its own
        /// identifier and its own stored value.
        /// </summary>
        public string StringLabel_All
        {
            get { return (string)GetValue(StringLabel_AllProperty); }
            set { SetValue(StringLabel_AllProperty, value); }
        }
        #endregion

        #region StringLabel_AllFileTypes DependencyProperty
        public string StringLabel_AllFileTypes
        {
            get { return (string)GetValue(StringLabel_AllFileTypesProperty); }
            set { SetValue(StringLabel_AllFileTypesProperty, value); }
        }
        #endregion

        #region StringLabel_AllLanguage DependencyProperty
        public string StringLabel_AllLanguage
        {
            get { return (string)GetValue(StringLabel_AllLanguageProperty); }
            set { SetValue(StringLabel_AllLanguageProperty, value); }
        }
        #endregion

        #region StringLabel_AllLocalTypes DependencyProperty
        /// <summary>
        /// StringLabel_AllFileTypes, StringLabel_AllLanguage and this property sit close together
        /// with similar names. A binding that picks a neighbour shows that neighbour's text without
        /// any error.
        /// </summary>
        public string StringLabel_AllLocalTypes
        {
            get { return (string)GetValue(StringLabel_AllLocalTypesProperty); }
            set { SetValue(StringLabel_AllLocalTypesProperty, value); }
        }
        #endregion

        #region StringLabel_AllTime DependencyProperty
        public string StringLabel_AllTime
        {
            get { return (string)GetValue(StringLabel_AllTimeProperty); }
            set { SetValue(StringLabel_AllTimeProperty, value); }
        }
        #endregion

        #region StringLabel_Ani DependencyProperty
        public string StringLabel_Ani
        {
            get { return (string)GetValue(StringLabel_AniProperty); }
            set { SetValue(StringLabel_AniProperty, value); }
        }
        #endregion

        #region StringLabel_AttchEffect DependencyProperty
        /// <summary>
        /// Bindings use the name exactly as declared. Using nameof in C# code keeps references to
        /// it in step when it is renamed.
        /// </summary>
        public string StringLabel_AttchEffect
        {
            get { return (string)GetValue(StringLabel_AttchEffectProperty); }
            set { SetValue(StringLabel_AttchEffectProperty, value); }
        }
        #endregion

        #region StringLabel_AutoModifyFileItemToMemory DependencyProperty
        public string StringLabel_AutoModifyFileItemToMemory
        {
            get { return (string)GetValue(StringLabel_AutoModifyFileItemToMemoryProperty); }
            set { SetValue(StringLabel_AutoModifyFileItemToMemoryProperty, value); }
        }
        #endregion

        #region StringLabel_AutoSplit DependencyProperty
        public string StringLabel_AutoSplit
        {
            get { return (string)GetValue(StringLabel_AutoSplitProperty); }
            set { SetValue(StringLabel_AutoSplitProperty, value); }
        }
        #endregion

        #region StringLabel_AutoToSentence DependencyProperty
        public string StringLabel_AutoToSentence
        {
            get { return (string)GetValue(StringLabel_AutoToSentenceProperty); }
            set { SetValue(StringLabel_AutoToSentenceProperty, value); }
        }
        #endregion

        #region StringLabel_AutoToTranslateSet DependencyProperty
        /// <summary>
        /// Shares the StringLabel_AutoTo prefix with StringLabel_AutoToSentence just above but is
        /// its own property, so setting one never changes the other.
        /// </summary>
        public string StringLabel_AutoToTranslateSet
        {
            get { return (string)GetValue(StringLabel_AutoToTranslateSetProperty); }
            set { SetValue(StringLabel_AutoToTranslateSetProperty, value); }
        }
        #endregion

        #region StringLabel_Background DependencyProperty
        public string StringLabel_Background
        {
            get { return (string)GetValue(StringLabel_BackgroundProperty); }
            set { SetValue(StringLabel_BackgroundProperty, value); }
        }
        #endregion

        #region StringLabel_Basic DependencyProperty
        public string StringLabel_Basic
        {
            get { return (string)GetValue(StringLabel_BasicProperty); }
            set { SetValue(StringLabel_BasicProperty, value); }
        }
        #endregion

        #region StringLabel_BeforeTranslate DependencyProperty
        public string StringLabel_BeforeTranslate
        {
            get { return (string)GetValue(StringLabel_BeforeTranslateProperty); }
            set { SetValue(StringLabel_BeforeTranslateProperty, value); }
        }
        #endregion

        #region StringLabel_BiologicalMedicineVersion DependencyProperty
        public string StringLabel_BiologicalMedicineVersion
        {
            get { return (string)GetValue(StringLabel_BiologicalMedicineVersionProperty); }
            set { SetValue(StringLabel_BiologicalMedicineVersionProperty, value); }
        }
        #endregion

        #region StringLabel_BottomLeft DependencyProperty
        public string StringLabel_BottomLeft
        {
            get { return (string)GetValue(StringLabel_BottomLeftProperty); }
            set { SetValue(StringLabel_BottomLeftProperty, value); }
        }
        #endregion

        #region StringLabel_BottomRight DependencyProperty
        /// <summary>
        /// Paired with StringLabel_BottomLeft above. The two are set and read separately, and
        /// neither holds a default derived from the other.
        /// </summary>
        public string StringLabel_BottomRight
        {
            get { return (string)GetValue(StringLabel_BottomRightProperty); }
            set { SetValue(StringLabel_BottomRightProperty, value); }
        }
        #endregion

        #region StringLabel_BoVersion DependencyProperty
        public string StringLabel_BoVersion
        {
            get { return (string)GetValue(StringLabel_BoVersionProperty); }
            set { SetValue(StringLabel_BoVersionProperty, value); }
        }
        #endregion

        #region StringLabel_Browser DependencyProperty
        public string StringLabel_Browser
        {
            get { return (string)GetValue(StringLabel_BrowserProperty); }
            set { SetValue(StringLabel_BrowserProperty, value); }
        }
        #endregion

        #region StringLabel_CapsLockedOpen DependencyProperty
        public string StringLabel_CapsLockedOpen
        {
            get { return (string)GetValue(StringLabel_CapsLockedOpenProperty); }
            set { SetValue(StringLabel_CapsLockedOpenProperty, value); }
        }
        #endregion

        #region StringLabel_Center DependencyProperty
        public string StringLabel_Center
        {
            get { return (string)GetValue(StringLabel_CenterProperty); }
            set { SetValue(StringLabel_CenterProperty, value); }
        }
        #endregion

        #region StringLabel_ChangeMenuWidth DependencyProperty
        public string StringLabel_ChangeMenuWidth
        {
            get { return (string)GetValue(StringLabel_ChangeMenuWidthProperty); }
            set { SetValue(StringLabel_ChangeMenuWidthProperty, value); }
        }
        #endregion

        #region StringLabel_ChangeTranslateFilePath DependencyProperty
        /// <summary>
        /// Stored as plain text. No path checking or normalising happens in the wrapper, so
        /// whatever string is assigned is returned as is.
        /// </summary>
        public string StringLabel_ChangeTranslateFilePath
        {
            get { return (string)GetValue(StringLabel_ChangeTranslateFilePathProperty); }
            set { SetValue(StringLabel_ChangeTranslateFilePathProperty, value); }
        }
        #endregion

        #region StringLabel_CheckWords DependencyProperty
        public string StringLabel_CheckWords
        {
            get { return (string)GetValue(StringLabel_CheckWordsProperty); }
            set { SetValue(StringLabel_CheckWordsProperty, value); }
        }
        #endregion

        #region StringLabel_Clear DependencyProperty
        public string StringLabel_Clear
        {
            get { return (string)GetValue(StringLabel_ClearProperty); }
            set { SetValue(StringLabel_ClearProperty, value); }
        }
        #endregion

        #region StringLabel_Close DependencyProperty
        /// <summary>
        /// Bindings to this property refresh when the effective value changes. Assigning new text
        /// from code on the UI thread is enough; no further notification call is needed.
        /// </summary>
        public string StringLabel_Close
        {
            get { return (string)GetValue(StringLabel_CloseProperty); }
            set { SetValue(StringLabel_CloseProperty, value); }
        }
        #endregion

        #region StringLabel_CloudAndHistoryFile DependencyProperty
        public string StringLabel_CloudAndHistoryFile
        {
            get { return (string)GetValue(StringLabel_CloudAndHistoryFileProperty); }
            set { SetValue(StringLabel_CloudAndHistoryFileProperty, value); }
        }
        #endregion

        #region StringLabel_Collapsed DependencyProperty
        public string StringLabel_Collapsed
        {
            get { return (string)GetValue(StringLabel_CollapsedProperty); }
            set { SetValue(StringLabel_CollapsedProperty, value); }
        }
        #endregion

        #region StringLabel_Color DependencyProperty
        public string StringLabel_Color
        {
            get { return (string)GetValue(StringLabel_ColorProperty); }
            set { SetValue(StringLabel_ColorProperty, value); }
        }
        #endregion

        #region StringLabel_CompleteAction DependencyProperty
        public string StringLabel_CompleteAction
        {
            get { return (string)GetValue(StringLabel_CompleteActionProperty); }
            set { SetValue(StringLabel_CompleteActionProperty, value); }
        }
        #endregion

        #region StringLabel_ConnecttingServer DependencyProperty
        public string StringLabel_ConnecttingServer
        {
            get { return (string)GetValue(StringLabel_ConnecttingServerProperty); }
            set { SetValue(StringLabel_ConnecttingServerProperty, value); }
        }
        #endregion

        #region StringLabel_ConnecttingUpdateServer DependencyProperty
        /// <summary>
        /// Separate from StringLabel_ConnecttingServer just above, although the names differ only
        /// by the word Update. Each has its own identifier and value.
        /// </summary>
        public string StringLabel_ConnecttingUpdateServer
        {
            get { return (string)GetValue(StringLabel_ConnecttingUpdateServerProperty); }
            set { SetValue(StringLabel_ConnecttingUpdateServerProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterAuto DependencyProperty
        /// <summary>
        /// First of seven StringLabel_Converter... properties that run to the end of the class,
        /// from ConverterAuto through ConverterTxt. Each is an independent slot.
        /// </summary>
        public string StringLabel_ConverterAuto
        {
            get { return (string)GetValue(StringLabel_ConverterAutoProperty); }
            set { SetValue(StringLabel_ConverterAutoProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterDocx DependencyProperty
        public string StringLabel_ConverterDocx
        {
            get { return (string)GetValue(StringLabel_ConverterDocxProperty); }
            set { SetValue(StringLabel_ConverterDocxProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterImage DependencyProperty
        public string StringLabel_ConverterImage
        {
            get { return (string)GetValue(StringLabel_ConverterImageProperty); }
            set { SetValue(StringLabel_ConverterImageProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterOdt DependencyProperty
        public string StringLabel_ConverterOdt
        {
            get { return (string)GetValue(StringLabel_ConverterOdtProperty); }
            set { SetValue(StringLabel_ConverterOdtProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterPdf DependencyProperty
        public string StringLabel_ConverterPdf
        {
            get { return (string)GetValue(StringLabel_ConverterPdfProperty); }
            set { SetValue(StringLabel_ConverterPdfProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterPpt DependencyProperty
        public string StringLabel_ConverterPpt
        {
            get { return (string)GetValue(StringLabel_ConverterPptProperty); }
            set { SetValue(StringLabel_ConverterPptProperty, value); }
        }
        #endregion

        #region StringLabel_ConverterTxt DependencyProperty
        /// <summary>
        /// Last property in the class. Like the other Converter entries, it is read through
        /// GetValue and written through SetValue on the thread that owns this object.
        /// </summary>
        public string StringLabel_ConverterTxt
        {
            get { return (string)GetValue(StringLabel_ConverterTxtProperty); }
            set { SetValue(StringLabel_ConverterTxtProperty, value); }
        }
        #endregion
    }
}
