/*
 * Bindable state for the main menu view: the menu list, layout sizes, hover, press and expand
 * flags, the current file type and the model that describes the active UI. ToTranslateCommand
 * swaps UIModel for a translation model that carries the command parameter. LoadedAction marks the
 * view's transition as ended. IsNotLOrRExpand is derived from the left and right expand flags, and
 * each of those setters re-raises it.
 */
using Client.Common.ViewModel;
using Client.Controls.Base;
using Client.EntityModels.Enums;
using Client.MapModels;
using System.Collections.Specialized;
using System.Windows;
using System.Collections.ObjectModel;
namespace Client.Modules.LoginV2.ViewModels
{
    public class MainMenuViewModel : ViewModelBase
    {

        public MainMenuViewModel()
        {
            // Every execution creates a fresh UITransModel, even for the same parameter, so a
            // UIModel change is always raised.
            ToTranslateCommand = new RelayCommand((obj) =>
             {
                 UIModel = new UITransModel() { Pars = obj };
             });

        }

        private void Menus_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
        #region --Field--
        ObservableCollection<MenuInfoVModel> _menus;

        public ObservableCollection<MenuInfoVModel> Menus
        {
            get { return _menus; }
            set { _menus = value; RaisePropertyChanged("Menus"); }
        }
        bool _isCorner;

        public bool IsCorner
        {
            get { return _isCorner; }
            set { _isCorner = value; RaisePropertyChanged("IsCorner"); }
        }
        bool _isOverMenu;

        public bool IsOverMenu
        {
            get
            { return _isOverMenu; }
            set { _isOverMenu = value; RaisePropertyChanged("IsOverMenu"); }
        }

        bool _isShowMenu;

        public bool IsShowMenu
        {
            get { return _isShowMenu; }
            set
            {
                _isShowMenu = value;

                RaisePropertyChanged("IsShowMenu");
            }
        }
        double _tpHeight;
        public double TPHeight
        {
            get { return _tpHeight; }
            set { _tpHeight = value; RaisePropertyChanged("TPHeight"); }
        }
        double _tpWidth;

        public double TPWidth
        {
            get { return _tpWidth; }
            set { _tpWidth = value; RaisePropertyChanged("TPWidth"); }
        }
        bool _isPressed;

        public bool IsPressed
        {
            get { return _isPressed; }
            set { _isPressed = value; RaisePropertyChanged("IsPressed"); }
        }


        private bool _isTransitionEnd;

        public bool IsTransitionEnd
        {
            get { return _isTransitionEnd; }
            set { _isTransitionEnd = value; RaisePropertyChanged("IsTransitionEnd"); }
        }


        private bool _IsExpandLeft;

        public bool IsExpandLeft
        {
            get { return _IsExpandLeft; }
            // Also raises IsNotLOrRExpand so bindings re-read the derived flag after the left or
            // right state changes.
            set { _IsExpandLeft = value; RaisePropertyChanged("IsExpandLeft"); RaisePropertyChanged("IsNotLOrRExpand"); }
        }
        private bool _IsExpandRight;

        public bool IsExpandRight
        {
            get { return _IsExpandRight; }
            set { _IsExpandRight = value; RaisePropertyChanged("IsExpandRight"); RaisePropertyChanged("IsNotLOrRExpand"); }
        }
        /// <summary>
        /// Starts true, matching both expand flags starting false.
        /// </summary>
        private bool _IsNotLOrRExpand = true;

        public bool IsNotLOrRExpand
        {
            get
            {
                // Recomputes from the two expand flags and overwrites the backing field on every
                // read. For example, with IsExpandLeft true the getter returns false, whatever was
                // last assigned.
                return _IsNotLOrRExpand = !IsExpandLeft && !IsExpandRight;
            }
            set
            {
                // Any value assigned here is discarded on the next read, because the getter
                // recomputes it.
                _IsNotLOrRExpand = value; RaisePropertyChanged("IsNotLOrRExpand");
            }
        }
        private bool _IsExpandMenu;
        public bool IsExpandMenu
        {
            get { return _IsExpandMenu; }
            set
            { _IsExpandMenu = value; RaisePropertyChanged("IsExpandMenu"); }
        }

        private UIModel _UIModel;

        public UIModel UIModel
        {
            get { return _UIModel; }
            set { _UIModel = value; RaisePropertyChanged("UIModel"); }
        }
        #endregion

        private TransFileType? _FileType;

        public TransFileType? FileType
        {
            get { return _FileType; }
            set { _FileType = value; RaisePropertyChanged("FileType"); }
        }
        private bool _isHasFile;

        public bool IsHasFile
        {
            get { return _isHasFile; }
            set
            {
                // Unlike the other setters here, this one skips the notification when the value is
                // unchanged.
                if (_isHasFile == value)
                {
                    return;
                }
                _isHasFile = value;
                RaisePropertyChanged("IsHasFile");
            }
        }
        #region --Command--
        public RelayCommand ToTranslateCommand { get; set; }
        #endregion
        public void CallAni()
        {

        }
        /// <summary>
        /// The base loaded logic runs first. This is the only place in this class that assigns
        /// IsTransitionEnd.
        /// </summary>
        public override void LoadedAction()
        {
            base.LoadedAction();
            IsTransitionEnd = true;
        }
    }
}
