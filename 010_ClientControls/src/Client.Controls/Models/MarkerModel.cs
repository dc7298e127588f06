/*
 * Bindable overlay model holding a visibility flag, a z-order and a background image path, each
 * raising a property-changed notification on every set.
 */
using Client.Common.ViewModel;
using System.Xml.Serialization;

namespace Client.Controls.Base
{
    /// <summary>
    /// 罩布实体类
    /// </summary>
    public class DemoModel : ViewModelBase
    {
        private bool _isShow;

        public bool IsShow
        {
            get { return _isShow; }
            set { _isShow = value;RaisePropertyChanged("IsShow"); }
        }
        private int _zindex;

        public int ZIndex
        {
            get { return _zindex; }
            set { _zindex = value; RaisePropertyChanged("ZIndex"); }
        }
        private string _imagePath;
        /// <summary>
        /// 背景图路径
        /// </summary>
        public string ImagePath
        {
            // No path check happens here; the string is stored and announced exactly as given.
            get { return _imagePath; }
            set { _imagePath = value; RaisePropertyChanged("ImagePath"); }
        }
        
    }
  
}
