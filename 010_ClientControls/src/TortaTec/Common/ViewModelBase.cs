using System.ComponentModel;

namespace TortaTec.Common
{
    /// <summary>
    /// 浏览器各ViewModel的基类：Raise通知属性改变；IsCancel为取消正在进行的处理
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only a flag: ExecuteRequest clears it, and the work that reads it decides how to stop.
        /// </summary>
        public bool IsCancel { get; set; }

        public void Raise(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
