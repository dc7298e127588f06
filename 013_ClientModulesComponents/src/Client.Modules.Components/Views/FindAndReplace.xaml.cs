/*
 * Pushes the find and replace boxes into the shared cache service. Each click of the next button
 * copies the search text into FindText and then sends a NextFindVirtual message. Each distinct
 * change of the replace box copies its text into ReplaceText. Both Rx pipelines are built when the
 * control loads. The click subscription is kept in a field and disposed on unload.
 */
using Client.Common.Base;
using System;
using System.Data;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// FindAndReplace.xaml 的交互逻辑
    /// </summary>
    public partial class FindAndReplace : UserControl
    {
        /// <summary>
        /// Holds the click subscription so the unload handler can end it. It stays null until the
        /// first Loaded event.
        /// </summary>
        IDisposable nextClickChanged;
        public FindAndReplace()
        {
            InitializeComponent();
            this.Loaded += FindReplace_Loaded;
            this.Unloaded += FindReplace_UnLoaded;
            
        }

        private void FindReplace_Loaded(object sender, RoutedEventArgs e)
        {
           // The selected IsPressed value is never read by the subscriber. Throttle moves
           // emissions onto its timer scheduler, so ObserveOn the UI context captured at load
           // brings them back before searchTB.Text is read.
           nextClickChanged = Observable.FromEventPattern<RoutedEventArgs>(nextBtn, "Click").Select(pattern => nextBtn.IsPressed)
                .Throttle(TimeSpan.FromMilliseconds(0))
                .ObserveOn(System.Threading.SynchronizationContext.Current)
                .Subscribe(T =>
                {
                    Client.Service.StaticService.CacheService.Current.FindText = searchTB.Text;

                    MessageBase.Notify("NextFindVirtual", "");

                });
            // DistinctUntilChanged drops an event whose text equals the last value passed on, so
            // identical text is not written again.
            Observable.FromEventPattern<TextChangedEventArgs>(ReplaceText, "TextChanged").Select(pattern => ReplaceText.Text)
                .Throttle(TimeSpan.FromMilliseconds(0))
                .DistinctUntilChanged()
               .ObserveOn(System.Threading.SynchronizationContext.Current)
               .Subscribe(T =>
               {
                   Client.Service.StaticService.CacheService.Current.ReplaceText = ReplaceText.Text;
               });

        }

        private void FindReplace_UnLoaded(object sender, RoutedEventArgs e)
        {
            nextClickChanged?.Dispose();
        }
    }
}
