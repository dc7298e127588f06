/*
 * Both buttons go through Finish, which turns off FalseActionWhenClose, runs the chosen action and
 * then closes the host window.
 */
using Client.Controls.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Client.Controls.Controls
{
    /// <summary>
    /// 确认框：确定执行MessageViewModel.Action，取消执行FalseAction，然后关闭窗口
    /// （关闭窗口时的FalseAction、CloseAction由PreCloseWindowBehavior处理）
    /// </summary>
    public partial class MessageView : UserControl
    {
        public MessageView()
        {
            InitializeComponent();
            // Keyboard focus starts on okbtn once the view is loaded.
            Loaded += (sender, e) => okbtn.Focus();
        }

        private void okbtn_Click(object sender, RoutedEventArgs e)
        {
            Finish(DataContext is MessageViewModel viewModel ? viewModel.Action : null);
        }

        private void cancelbtn_Click(object sender, RoutedEventArgs e)
        {
            Finish(DataContext is MessageViewModel viewModel ? viewModel.FalseAction : null);
        }

        private void Finish(System.Action action)
        {
            if (DataContext is MessageViewModel viewModel)
            {
                // The flag is set before Close is called, so whatever the window's closing reads
                // already sees false.
                viewModel.FalseActionWhenClose = false;
            }
            action?.Invoke();
            // GetWindow returns null when the view is not hosted in a window, and then nothing is
            // closed.
            Window.GetWindow(this)?.Close();
        }
    }
}
