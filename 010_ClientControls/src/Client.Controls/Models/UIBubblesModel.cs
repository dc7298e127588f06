/*
 * Two UI models carrying color and animation flags. The bubbles model starts with BubblesStart and
 * IsToNormalColor both true, and the logo model starts with IsToNormalColor false.
 */
namespace Client.Controls.Base
{
    public class UIBubblesModel : UIModel
    {
        private bool _BubblesStart;

        public bool BubblesStart
        {
            get { return _BubblesStart; }
            set { _BubblesStart = value;this.RaisePropertyChanged("BubblesStart"); }
        }
        public UIBubblesModel()
        {
            // Going through the setters raises change notifications during construction, before
            // any binding can be listening.
            BubblesStart = true;
            IsToNormalColor = true;
        }

        private bool _IsToNormalColor;

        public bool IsToNormalColor
        {
            get { return _IsToNormalColor; }
            set { _IsToNormalColor = value; this.RaisePropertyChanged("IsToNormalColor"); }
        }

    }

    public class UILogoModel : UIModel
    {
        private bool _IsToNormalColor;

        public bool IsToNormalColor
        {
            get { return _IsToNormalColor; }
            set { _IsToNormalColor = value; this.RaisePropertyChanged("IsToNormalColor"); }
        }

        public UILogoModel()
        {
            IsToNormalColor = false;
        }
    }


}
