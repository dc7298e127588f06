/*
 * Runs a refresh countdown for a chat address view bound to a ChatAddressViewModel. When the view
 * loads it marks the view model ready and watches for CantRefrensh turning true, which starts a
 * one-second timer that counts Counter down and then clears CantRefrensh. Unloading drops both
 * subscriptions and clears readiness. Public helpers focus either text box and clear selections.
 */
using Client.Modules.Components.ViewModels;
using System;
using System.Linq;
using System.Reactive.Concurrency;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Reactive.Linq;

namespace Client.Modules.Components.Views
{
    // 聊天 界面
    public partial class ChatAddress : UserControl
    {
        /// <summary>
        /// Interval subscription driving one countdown; disposed once Counter reaches zero, or on
        /// unload.
        /// </summary>
        IDisposable counter;
        IDisposable propertySubscription;

        public ChatAddress()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(LiveChat_Loaded);
            this.Unloaded += new RoutedEventHandler(LiveChat_Unloaded);
        }

        private void LiveChat_Unloaded(object sender, RoutedEventArgs e)
        {
            counter?.Dispose();
            propertySubscription?.Dispose();
            ChatAddressViewModel ViewModel = DataContext as ChatAddressViewModel;
            ViewModel.IsLoadedReady = false;
        }

        private void LiveChat_Loaded(object sender, RoutedEventArgs e)
        {
            ChatAddressViewModel ViewModel = DataContext as ChatAddressViewModel;
            ViewModel.IsLoadedReady = true;
            // Loaded can fire again after Unloaded, so any earlier subscription is dropped before
            // a new one is made.
            propertySubscription?.Dispose();
            // DistinctUntilChanged passes only real value changes, and ObserveOn runs the handler
            // on the UI dispatcher.
            propertySubscription = Observable.FromEventPattern<PropertyChangedEventArgs>(ViewModel, nameof(ViewModel.PropertyChanged))
                .Where(f => f.EventArgs.PropertyName == nameof(ViewModel.CantRefrensh))
                .Select(_ => ViewModel.CantRefrensh)
                .Throttle(TimeSpan.FromSeconds(0))
                .DistinctUntilChanged()
                .ObserveOn(Application.Current.Dispatcher)
                .Subscribe(t =>
                {
                    // Only a change to true starts a countdown; a change to false is ignored.
                    if (t)
                    {
                        ViewModel.Counter = 10;
                        // Ticks decrement 10 down to 0 over ten ticks; the eleventh tick sees 0
                        // and ends the countdown.
                        counter = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(T =>
                         {
                             if (ViewModel.Counter == 0)
                             {
                                 // This emits false downstream, so the next true counts as a
                                 // change and can start another countdown.
                                 ViewModel.CantRefrensh = false;
                                 counter.Dispose();
                             }
                             else
                             {
                                 ViewModel.Counter--;
                             }
                         });
                    }
                });
        }

        public void OverOnMyUrl()
        {
            Window.GetWindow(this).Activate();  //欺骗系统  让其认为调用的为前台进程


            myTB.Focus();
        }

        public void OverOnYourUrl()
        {
            Window.GetWindow(this).Activate();  //欺骗系统  让其认为调用的为前台进程

            yourTB.Focus();
        }

        public void UnSelected()
        {
            // Select(0, 0) clears the selection by collapsing it to the start.
            if (myTB.SelectedText != null && myTB.SelectedText.Length > 0)
                myTB.Select(0, 0);
            if (yourTB.SelectedText != null && yourTB.SelectedText.Length > 0)
                yourTB.Select(0, 0);
        }
    }
}
