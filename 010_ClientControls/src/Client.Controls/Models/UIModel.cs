/*
 * A common UIModel base with many subclasses, most of them empty, so those instances differ only
 * by runtime type. A few carry data such as notification text, a file type or a progress string.
 */
using System;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.EntityModels.Enums;
using Client.MapModels;

namespace Client.Controls.Base
{
    /// <summary>
    /// 界面UIModel
    /// </summary>
    public class UIModel :ViewModelBase
    {
    }
    public class LoginInputUIModel:UIModel
    {
    }
    public class UIMenuModel : UIModel
    {
    }
    public class UITransModel:UIModel
    {
        public UITransModel()
        {
        }
        /// <summary>
        /// Untyped parameter holder that is set without a change notification.
        /// </summary>
        public object Pars { get; set; }
    }
    public class UISplitModel : UIModel
    {
    }
    public class UINoneModel : UIModel
    {
    }
    public class UILogedMenuModel : UIModel
    {
        /// <summary>
        /// FromMenu is a plain auto-property without notification, while FileType is nullable and
        /// raises a notification on each set.
        /// </summary>
        public bool FromMenu { get; set; }
        private TransFileType? _FileType;

        public TransFileType? FileType
        {
            get { return _FileType; }
            set { _FileType = value; RaisePropertyChanged("FileType"); }
        }

    }
    public class UIDefaultLogoModel:UIModel
    {

    }
    public class UIRightConnectingModel:UIModel
    {

    }
    public class UIRightGridModel : UIModel
    {

    }
    public class UILeftGridModel : UIModel
    {

    }
    public class UITopGridModel : UIModel
    {

    }
    public class UILogoModel1:UIModel
    {

    }
    public class UILogoModel2 : UIModel
    {

    }
    public class UILogoModel3 : UIModel
    {

    }
    public class UILogoModel4 : UIModel
    {

    }
    public class UILogoModel5 : UIModel
    {

    }
    public class UIFiveModel : UIModel
    {

    }
    public class UIFireLogoModel : UIModel
    {

    }
    public class UIFireSGLogoModel : UIModel
    {

    }
    public class UIFourMenuModel : UIModel
    {

    }
    public class UICornerModel : UIModel
    {

    }
    public class SmallNotifyUIModel:UIModel
    {
        /// <summary>
        /// Stamped once per instance at construction with local time to millisecond precision, in
        /// year-month-day then hour:minute:second order; later reads return the same string.
        /// </summary>
        public string Time { get; set; } =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss .fff");
        public NotifyType NotifyType { get; set; }
        public string Message { get; set; }
    }
    /// <summary>
    /// Adds nothing to SmallNotifyUIModel, so it differs only by type.
    /// </summary>
    public class TranslatelNotifyUIModel:SmallNotifyUIModel
    {

    }
    public class UIPercentModel : UIModel
    {
        /// <summary>
        /// Percent is a string that starts at 0 rather than a number, so any formatting happens
        /// before assignment.
        /// </summary>
        private string _Percent="0";

        public string Percent
        {
            get { return _Percent; }
            set { _Percent = value;RaisePropertyChanged("Percent"); }
        }
    }
    public class MemoryDetailsUIModel : UIModel { }
    public class FileDetailsUIModel : UIModel { }
    public class MemoryMenuSimpleUIModel : UIModel { }
    public class MemoryMenuDetailUIModel : UIModel { }
    public class FileMenuSimpleUIModel : UIModel { }
    public class FileMenuDetailUIModel : UIModel { }
    public class MemoryMenuHeadSimpleUIModel : UIModel { }
    public class FileMenuHeadSimpleUIModel : UIModel { }
}
