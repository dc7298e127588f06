/*
 * Code-behind for a memory details view whose two text boxes are refilled from their MFModel each
 * time they become visible. Each box subscribes to IsVisibleChanged when loaded and unsubscribes
 * when unloaded. The MS box takes the model's Source and the MT box takes its Target.
 */
using Client.Common.Base;
using Client.Controls;
using Client.Modules.Components.ViewModels;
using Client.Service.LocalService;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.Modules.Components.Views
{
    public partial class MemoryDetails : UserControl
    {
        public MemoryDetails()
        {
            InitializeComponent();
            this.Loaded += MemoryDetails_Loaded;

        }

        private void MemoryDetails_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void MSTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            tb.IsVisibleChanged += MemoryAndFile_IsVisibleChanged;

            var btn = tb.Tag as Button;
            tb.Unloaded += (s, ee) =>
            {
                tb.IsVisibleChanged -= MemoryAndFile_IsVisibleChanged;
            };
        }
        private void MTTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            tb.IsVisibleChanged += MemoryAndFile_IsVisibleChanged2;

            var btn = tb.Tag as Button;
            tb.Unloaded += (s, ee) =>
            {
                tb.IsVisibleChanged -= MemoryAndFile_IsVisibleChanged2;
            };
        }

        private void MemoryAndFile_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue holds the new IsVisible bool, so only a box that is becoming visible passes
            // this check; hiding does nothing. After a short PrismAsyncHelper delay, the handler
            // copies Source into the box, focuses it and puts the caret after the last character.
            // For example, Source "abc" leaves SelectionStart at 3.
            if (bool.Parse(e.NewValue.ToString()) && (sender as TextBox).DataContext is MFModel)
            {
                PrismAsyncHelper.DelayAction(new Action(() =>
                {
                    (sender as TextBox).Text = ((sender as TextBox).DataContext as MFModel).Source;
                    (sender as TextBox).Focus();
                    (sender as TextBox).SelectionStart = (sender as TextBox).Text.Length;
                }), 0.1);
            }
        }

        private void MemoryAndFile_IsVisibleChanged2(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Works like the Source handler above but fills the box from the model's Target.
            if (bool.Parse(e.NewValue.ToString()) && (sender as TextBox).DataContext is MFModel)
            {
                PrismAsyncHelper.DelayAction(new Action(() =>
                {
                    (sender as TextBox).Text = ((sender as TextBox).DataContext as MFModel).Target;
                    (sender as TextBox).Focus();
                    (sender as TextBox).SelectionStart = (sender as TextBox).Text.Length;
                }), 0.1);
            }
        }
    }
}
