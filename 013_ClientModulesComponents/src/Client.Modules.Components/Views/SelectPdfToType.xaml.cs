/*
 * Code-behind for a dialog whose type selector shows only when the cached session has a PDF or
 * image flag set; on load it seeds the split-count box from be.DefaultText with the caret at its
 * end, and a button closes the host window.
 */
using Client.Common;
using Client.Service.StaticService;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// SelectPdfToType.xaml 的交互逻辑
    /// </summary>
    public partial class SelectPdfToType : UserControl
    {
        public SelectPdfToType()
        {
            InitializeComponent();          
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        private void Type_Loaded(object sender, RoutedEventArgs e)
        {
            // Hidden only when IsPDF and IsIMG are both false; either flag being true makes it
            // visible.
            if (CacheService.Current.IsPDF == false && CacheService.Current.IsIMG == false)
            {
                type.Visibility = Visibility.Collapsed;
            }
            else
            {
                type.Visibility = Visibility.Visible;

            }
            tbsplitCount.Text = be.DefaultText;
        }

        private void TbsplitCount_Loaded(object sender, RoutedEventArgs e)
        {
            tbsplitCount.Focus();
            // Placing the caret at Text.Length lets typing continue after the seeded value instead
            // of before it.
            tbsplitCount.CaretIndex = tbsplitCount.Text.Length;
        }
    }
}
