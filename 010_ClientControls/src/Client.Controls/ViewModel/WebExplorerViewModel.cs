/*
 * Holds the single bindable Address string of a web explorer view, set through SetProperty so
 * bound views can be notified.
 */
using Client.Common.ViewModel;

namespace Client.Controls.ViewModel
{
    public class WebExplorerViewModel : ViewModelBase
    {
        #region 属性设置

        /// <summary>
        /// 地址
        /// </summary>
        private string _address;
        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }
        #endregion
    }
}
