/*
 * Provides a confirmation view whose OK button closes the host window. Every close of that window,
 * whether through OK or any other path, invokes FinishInteraction on the EnsureViewModel in
 * DataContext. A hyperlink in the view hands a fixed download address to Process.Start.
 */
using Client.Controls.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.Controls
{
    /// <summary>
    /// EnsureView.xaml 的交互逻辑
    /// </summary>
    public partial class EnsureView : UserControl
    {
        public EnsureView()
        {
            this.InitializeComponent();
            this.Loaded += EnsureView_Loaded;
        }

        private void EnsureView_Loaded(object sender, RoutedEventArgs e)
        {
            // Requires the view to be hosted in a Window. GetWindow returns null otherwise, and
            // the subscription would then throw.
            Window.GetWindow(this).Closed += EnsureView_Closed;
        }

        private void okbtn_Loaded(object sender, RoutedEventArgs e)
        {
            okbtn.Focus();
        }

        private void okbtn_Click(object sender, RoutedEventArgs e)
        {
            // Closing the window triggers EnsureView_Closed, so clicking OK also ends up running
            // FinishInteraction.
            Window.GetWindow(this).Close();
        }



        /// <summary>
        /// Requires DataContext to be an EnsureViewModel. FinishInteraction itself may be null and
        /// is then simply skipped.
        /// </summary>
        private void EnsureView_Closed(object sender, EventArgs e)
        {
            (DataContext as EnsureViewModel).FinishInteraction?.Invoke();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        { 
            System.Diagnostics.Process.Start("https://www.vendor-downloads.example/UI/module/download.html");
        }
    }

}
