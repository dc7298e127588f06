/*
 * A WPF user control that shows translation progress as a circle and starts the translation when
 * it loads. On Loaded it sets which parts are visible from the cached IsZero flag, then Init
 * subscribes to several MessageEvent topics, registering each subscription with the view model's
 * SubscriptionTokens. If the presenter's view model is not already translating, Init starts the
 * translation. Progress messages redraw the ZeroCircle arc. The Percent property pushes its value
 * into the view model, and Unloaded passes teardown to the view model's UnLoadedAction.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.Prism;
using Client.Common.Transition;
using Client.Common.ViewModel;
using Client.EntityModels.Login;
using Client.Modules.LoginV2.ViewModels;
using Client.Service;
using Lib.Log;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using StaticService = Client.Service.StaticService;

namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// TranslateCircle.xaml 的交互逻辑
    /// </summary>
    public partial class TranslateCircle : UserControl
    {
        /// <summary>
        /// A null new value is ignored. Any other value is converted to a string and wrapped in a
        /// new UIPercentModel on the view model, so the DataContext must already be a
        /// TranslateCircleViewModel.
        /// </summary>
        public static readonly DependencyProperty PercentProperty = DependencyProperty.Register("Percent", typeof(string), typeof(TranslateCircle), new PropertyMetadata(null, (sender, e) =>
        {
            if (e.NewValue != null)
            {
                (((TranslateCircle)sender).DataContext as TranslateCircleViewModel).PercentUIModel = new Controls.Base.UIPercentModel() { Percent = e.NewValue.ToString() };
            }
        }));

        public TranslateCircle()
        {
            InitializeComponent();
            // Init runs on every Loaded, so if the control is loaded again it subscribes again and
            // may start another translation unless IsTranslating is set.
            this.Loaded += TranslateCircle_Loaded;
            this.Unloaded += TranslateCircle_Unloaded;
        }

        public string Percent
        {
            get { return (string)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }



        /// <summary>
        /// 初始化翻译任务及动画
        /// </summary>
        async void Init()
        {
            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Subscribe("HandleRepeatAni", (Arg) =>
              {
                  Controls.AnimationHelper.AnimationHelper.HandleForeverStoryBoard(this);
              }, true).Register(ref (this.DataContext as ViewModelBase).SubscriptionTokens);

            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Subscribe("HandleTranslate", (Arg) =>
            {
            }, true).Register(ref (this.DataContext as ViewModelBase).SubscriptionTokens);

            // The null check skips progress messages that arrive while the control has no
            // DataContext.
            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Subscribe("UpdateTranslatePercent", (Arg) =>
            {
                if (this.DataContext == null) return;
                Handle(Arg);
            }, true).Register(ref (this.DataContext as ViewModelBase).SubscriptionTokens);
            EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Subscribe("UpdateAniEnabled", (Arg) =>
            {
                IsZeroChanged();
            }, true).Register(ref (this.DataContext as ViewModelBase).SubscriptionTokens);

            TransitionPresenter tp = TpBehaviour.TransitionPresenter as TransitionPresenter;
            var model = tp.Content as Controls.Base.UITransModel;

            // The IsTranslating flag on the transition presenter's view model keeps a second
            // translation from starting while one is running.
            if (
                !(tp.DataContext as ViewModelBase).IsTranslating
                )
            {
                // Pars is read as dynamic, so Item1 to Item4 are looked up at runtime, and a value
                // of another shape fails only when this line runs.
                dynamic pars = model.Pars;
                var vm = this.DataContext as TranslateCircleViewModel;
                // The configuration is chosen by comparing each entry's name with the current
                // user's name in lower case. A DoubleLang value other than zero turns on double
                // language, and the value Before turns on IsBeforePagrah.
                var config = vm.LocalClientService.GetUserConfiguration((name, configuration) => name == StaticService.CacheService.Current.User.UserName.ToLower());
                vm.IsDoubleLang = config.DoubleLang != 0;
                vm.IsBeforePagrah = config.DoubleLang == DoubleLangEnum.Before;
                await vm.HandleTransAction(pars.Item1, pars.Item2, pars.Item3, pars.Item4);
            }
        }

        private void Handle(MessageEventArg Arg)
        {

            // Visibility is refreshed before each progress update, so a change to IsZero between
            // messages is applied.
            IsZeroChanged();

            double percent = 0;
            // The arc grows by 3.6 degrees per percent, so 50 gives StartAngle plus 180 and 100
            // gives a full circle. Message data that does not parse as a number sets EndAngle to
            // -90.
            if (double.TryParse(Arg.MessageData.ToString(), out percent))
            {
                ZeroCircle.EndAngle = ZeroCircle.StartAngle + percent * 3.6;
            }
            else
            {
                ZeroCircle.EndAngle = -90;
            }
        }

        private void TranslateCircle_Loaded(object sender, RoutedEventArgs e)
        {
            IsZeroChanged();
            Init();
        }


        /// <summary>
        /// 改变状态
        /// </summary>
        void IsZeroChanged()
        {
            // When IsZero is true only ZeroCircle is shown and the flip parts and outer grid are
            // hidden. Otherwise the reverse holds.
            if (StaticService.CacheService.Current.IsZero)
            {
                filpinner.Visibility = Visibility.Hidden;
                outerGrid.Visibility = Visibility.Hidden;
                filppath.Visibility = Visibility.Hidden;
                ZeroCircle.Visibility = Visibility.Visible;
            }
            else
            {
                filpinner.Visibility = Visibility.Visible;
                outerGrid.Visibility = Visibility.Visible;
                filppath.Visibility = Visibility.Visible;
                ZeroCircle.Visibility = Visibility.Hidden;
            }
        }

        public bool IsHasFile
        {
            get { return (bool)GetValue(IsHasFileProperty); }
            set { SetValue(IsHasFileProperty, value); }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
        public static readonly DependencyProperty IsHasFileProperty =
            DependencyProperty.Register("IsHasFile", typeof(bool), typeof(TranslateCircle), new PropertyMetadata(false, (sender, e) =>
            {
            }));

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            (this.DataContext as TranslateCircleViewModel).ShowAutoSplitMessage();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((UIElement)sender).ReleaseMouseCapture();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // Closes the popsp popup.
            popsp.IsOpen = false;
        }

        private void TranslateCircle_Unloaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as TranslateCircleViewModel).UnLoadedAction();
        }
    }
}
