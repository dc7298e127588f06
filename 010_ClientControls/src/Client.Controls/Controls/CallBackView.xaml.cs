/*
 * Provides a user control with ViewContent and BottomContent slots. Once loaded, it centres its
 * host window in the system work area after a short delayed callback. Its button's Loaded handler
 * moves keyboard focus onto that button.
 */
using Client.Common.Base;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Client.Controls.Controls
{
    /// <summary>
    /// CallBackView.xaml 的交互逻辑
    /// </summary>
    public partial class CallBackView : UserControl
    {
        public CallBackView()
        {
            this.InitializeComponent();
            this.Loaded += CallBackView_Loaded;
        }

        private void CallBackView_Loaded(object sender, RoutedEventArgs e)
        {
            // Captures the host window now. GetWindow returns null when the control is not inside
            // a Window, and the delayed action then does nothing.
            var obj = Window.GetWindow(this);
            // The centring runs through PrismAsyncHelper.DelayAction with 0.001, in whatever unit
            // that helper uses, rather than directly inside Loaded. RenderSize is therefore read
            // after that delay.
            PrismAsyncHelper.DelayAction(() =>
            {
                if (!(obj is null))
                {
                    // Centres using the work area size. For example, a work area 1920 wide and a
                    // window 800 wide give Left = (1920 - 800) / 2 = 560.
                    obj.Left = (SystemParameters.WorkArea.Width - obj.RenderSize.Width) / 2;
                    obj.Top = (SystemParameters.WorkArea.Height - obj.RenderSize.Height) / 2;
                }
            }, 0.001);
            
        }

        public static readonly new DependencyProperty ViewContentProperty = DependencyProperty.Register(
"ViewContent", typeof(object), typeof(CallBackView), new PropertyMetadata((PropertyChangedCallback)null));

        public object ViewContent
        {
            get => GetValue(ViewContentProperty);
            set => SetValue(ViewContentProperty, value);
        }

        public static readonly new DependencyProperty BottomContentProperty = DependencyProperty.Register(
"BottomContent", typeof(object), typeof(CallBackView), new PropertyMetadata((PropertyChangedCallback)null));

        public object BottomContent
        {
            get => GetValue(BottomContentProperty);
            set => SetValue(BottomContentProperty, value);
        }

        /// <summary>
        /// Expects the sender to be a Button and gives it keyboard focus as soon as it is loaded.
        /// </summary>
        private void okbtn_Loaded(object sender, RoutedEventArgs e)
        {
            var surebtn = sender as Button;
            surebtn.Focus();
        }
    }

}
