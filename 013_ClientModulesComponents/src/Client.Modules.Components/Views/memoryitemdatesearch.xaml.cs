/*
 * Code-behind for a date-range picker whose From and To calendars write MemoryItemDateFrom and
 * MemoryItemDateTo on the MemoriesAndFilesViewModel DataContext.
 */
using Client.Common.Base;
using Client.Modules.Components.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    public partial class MemoryItemDateSearch : Border
    {
        public MemoryItemDateSearch()
        {
            this.InitializeComponent();
        }

        private void calDateFrom_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            var c = sender as Calendar;
            // Blocks further clicks on this calendar while the pick is handled; the delayed action
            // at the end turns hit testing back on.
            c.IsHitTestVisible = false;
            var model = this.DataContext as MemoriesAndFilesViewModel;
            var Calendar = sender as Calendar;
            // A From date later than the current To date is not stored: CalCheck is unchecked and
            // then checked again, so its checked state is set anew, and From keeps its old value.
            // A cleared selection compares as false, goes to the else branch and stores nothing.
            if (Calendar.SelectedDate > model.MemoryItemDateTo.Value)
            {
                CalCheck.IsChecked = false;
                CalCheck.IsChecked = true;
            }
            else
            {
                CalCheck.IsChecked = false;
                if (Calendar.SelectedDate.HasValue)
                    model.MemoryItemDateFrom = Calendar.SelectedDate.Value;
            }

            PrismAsyncHelper.DelayAction(new Action(() =>
            {
                c.IsHitTestVisible = true;
            }), 0.2);
        }

        private void calDateTo_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            var c = sender as Calendar;
            c.IsHitTestVisible = false;
            var model = this.DataContext as MemoriesAndFilesViewModel;
            var Calendar = sender as Calendar;
            // Mirrors the From check: a To date earlier than From is rejected the same way.
            if (model.MemoryItemDateFrom.Value > Calendar.SelectedDate)
            {
                CalCheck.IsChecked = false;
                CalCheck.IsChecked = true;
            }
            else
            {
                CalCheck.IsChecked = false;
                if (Calendar.SelectedDate.HasValue)
                    model.MemoryItemDateTo = Calendar.SelectedDate.Value;
            }
            PrismAsyncHelper.DelayAction(new Action(() =>
            {
                c.IsHitTestVisible = true;
            }), 0.2);
        }
    }
}
