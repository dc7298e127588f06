/*
 * Code-behind for the download progress window. Closing it asks the user to confirm with the
 * localized cancel-download text, and once it is closed the whole process ends with exit code -1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Update.Entry.Base;

namespace Update.Entry
{
    /// <summary>
    /// DownLoading.xaml 的交互逻辑
    /// </summary>
    public partial class DownLoading : Window
    {

        public DownLoading()
        {
            InitializeComponent();
            this.Closing += Busy_Closing;
            this.Closed += Busy_Closed;
            this.Loaded += DownLoading_Loaded;
        }

        private void Busy_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (System.Windows.MessageBox.Show(UpdateLanguageManager.Lang.StringLabel_CancelDownload, UpdateLanguageManager.Lang.StringLabel_Tips, MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                // Answering No keeps the window open and the download running.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Left empty; UpdateEntry attaches its own Loaded handler, which runs the download.
        /// </summary>
        private void DownLoading_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Busy_Closed(object sender, EventArgs e)
        {
            System.Environment.Exit(-1);
        }
    }
}
