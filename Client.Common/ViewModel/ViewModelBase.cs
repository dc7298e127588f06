/*
 * Base class for view models, built on Prism's BindableBase, so each property setter raises change
 * notification only when the value actually changes. The constructor wires LoadedCommand to the
 * virtual LoadedAction and calls InitAggs, where subclasses subscribe. UnLoadedAction disposes the
 * tokens collected in SubscriptionTokens. The remaining properties hold the waiting and
 * translation state shared by the screens.
 */
using Client.EntityModels.Enums;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Windows.Input;

namespace Client.Common.ViewModel
{
    /// <summary>
    /// 所有ViewModel的基类：加载/卸载、消息订阅，以及各界面共用的翻译状态
    /// </summary>
    public class ViewModelBase : BindableBase
    {
        /// <summary>
        /// 本ViewModel的消息订阅，UnLoadedAction时全部取消
        /// </summary>
        [JsonIgnore]
        public List<SubscriptionToken> SubscriptionTokens = new List<SubscriptionToken>();

        public ViewModelBase()
        {
            LoadedCommand = new RelayCommand(LoadedAction);
            // InitAggs is virtual and runs inside the base constructor, so an override runs before
            // the derived class's constructor body has set anything.
            InitAggs();
        }

        /// <summary>
        /// 界面加载时执行LoadedAction
        /// </summary>
        [JsonIgnore]
        public ICommand LoadedCommand { get; }

        public virtual void LoadedAction()
        {
        }

        public virtual void UnLoadedAction()
        {
            // The list is emptied after disposal, so a second call does nothing.
            SubscriptionTokens.ForEach(t => t.Dispose());
            SubscriptionTokens.Clear();
        }

        /// <summary>
        /// 消息订阅初始化，构造时调用一次
        /// </summary>
        public virtual void InitAggs()
        {
        }

        private string _title;
        public string Title { get => _title; set => SetProperty(ref _title, value); }

        private bool _isLoadedReady;
        public bool IsLoadedReady { get => _isLoadedReady; set => SetProperty(ref _isLoadedReady, value); }

        private bool _isShowWaiting;
        /// <summary>
        /// AsyncExtessions toggles this when isShowWaiting is requested.
        /// </summary>
        public bool IsShowWaiting { get => _isShowWaiting; set => SetProperty(ref _isShowWaiting, value); }

        private bool _isTranslating;
        public bool IsTranslating { get => _isTranslating; set => SetProperty(ref _isTranslating, value); }

        private string _translatePercent;
        public string TranslatePercent { get => _translatePercent; set => SetProperty(ref _translatePercent, value); }

        private string _transFileName;
        public string TransFileName { get => _transFileName; set => SetProperty(ref _transFileName, value); }

        private TransFileType _transFileType;
        public TransFileType TransFileType { get => _transFileType; set => SetProperty(ref _transFileType, value); }
    }
}
