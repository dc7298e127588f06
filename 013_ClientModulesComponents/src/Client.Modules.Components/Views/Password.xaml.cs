/*
 * Code-behind for a password-change view: once the OK button loads it queues keyboard focus onto
 * the old-password box, and on every password change it copies all three password boxes into the
 * PasswordViewModel taken from DataContext.
 */
using Client.Modules.Components.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// Password.xaml 的交互逻辑
    /// </summary>
    public partial class Password : UserControl
    {
        public Password()
        {
            InitializeComponent();
        }

        private void okBtn_Loaded(object sender, RoutedEventArgs e)
        {
            InvalidateMeasure();
            InvalidateArrange();
            InvalidateVisual();

           
            // Queued at Render priority, the focus call runs after this Loaded handler returns
            // rather than inside it.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render,
                new Action(() =>
                {
                    Keyboard.Focus(oldPass);
                    oldPass.Focus();
                }));
        }

        private void Pass_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // All three values are copied on every change, whichever box raised the event, so the
            // view model always holds each box's current contents.
            var vm = DataContext as PasswordViewModel;
            vm.OldPassword = oldPass.Password;
            vm.NewPassword = newPass.Password;
            vm.EnsurePassword = ensurePass.Password;
        }
    }
}
