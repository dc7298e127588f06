/*
 * Shows an ascending or descending sort arrow from the tri-state SortPara: null hides both arrows,
 * true shows only the ascending one, and false shows only the descending one.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.View.IconControls
{
    /// <summary>
    /// Sort.xaml 的交互逻辑
    /// </summary>
    public partial class Sort
    {
        /// <summary>
        /// The callback runs only when the value changes, so the null default leaves both arrows at
        /// their XAML visibility until SortPara is first set.
        /// </summary>
        public static readonly DependencyProperty SortParaProperty = DependencyProperty.Register("SortPara", typeof(bool?), typeof(Sort),
            new PropertyMetadata(null, (sender, e) =>
            {
                var sort = sender as Sort;
                if (e.NewValue == null)
                {
                    sort.SortArrowAsc1.Visibility = Visibility.Collapsed;
                    sort.SortArrowDes1.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // The new value is a boxed bool here, and bool.Parse reads back its text, True
                    // or False.
                    if (bool.Parse(e.NewValue.ToString()))
                    {
                        sort.SortArrowAsc1.Visibility = Visibility.Visible;
                        sort.SortArrowDes1.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        sort.SortArrowAsc1.Visibility = Visibility.Collapsed;
                        sort.SortArrowDes1.Visibility = Visibility.Visible;
                    }
                }
            })
            );

        public bool? SortPara
        {
            get { return (bool?)GetValue(SortParaProperty); }
            set { SetValue(SortParaProperty, value); }
        }
        public Sort()
        {
            InitializeComponent();
        }
    }
}
