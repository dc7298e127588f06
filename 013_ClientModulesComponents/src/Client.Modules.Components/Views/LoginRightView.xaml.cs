/*
 * Code-behind for a Grid-based login panel. It mirrors the password box to and from a
 * UserInfoVModel held in the box's Tag. After a delay passed to PrismAsyncHelper, it focuses the
 * user name box with the caret at the end. Its buttons minimize the window or end the process.
 * When unloaded, it calls UnLoadedAction on its own ViewModelBase.
 */
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.MapModels;
using Client.Service.StaticService;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// LoginRightView.xaml 的交互逻辑
    /// </summary>
    public partial class LoginRightView : Grid
    {
        public LoginRightView()
        {
            InitializeComponent();
            this.Loaded += LoginRightView_Loaded;
            this.Unloaded += LoginRightView_Unloaded;

        }

        /// <summary>
        /// A ViewModelBase created together with the view. In this code it is used only for the
        /// UnLoadedAction call on unload.
        /// </summary>
        ViewModelBase Base = new ViewModelBase();
        private void LoginRightView_Unloaded(object sender, RoutedEventArgs e)
        {
            Base.UnLoadedAction();
        }

        private void LoginRightView_Loaded(object sender, RoutedEventArgs e)
        {


        }

        private void LoginRightView_Loaded1(object sender, RoutedEventArgs e)
        {


        }
        TextBox tbUser;
        private void UserName_LostFocus(object sender, RoutedEventArgs e)
        {

        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Minimizes the window found through Window.GetWindow rather than closing it.
            Window.GetWindow(this).WindowState = WindowState.Minimized;

        }

        private void pass_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as PasswordBox).SelectAll();
        }

        /// <summary>
        /// The Tag carries the bound user. When the Tag is absent or of another type, the box gets
        /// an empty string.
        /// </summary>
        private void pass_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as PasswordBox).Password = ((sender as PasswordBox).Tag as UserInfoVModel)?.Password ?? "";
        }

        private void pass_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // The type pattern skips the write-back when the Tag is not a UserInfoVModel.
            if ((sender as PasswordBox).Tag is UserInfoVModel user)
            {
                user.Password = (sender as PasswordBox).Password;
            }
        }

        private void UserName_Loaded(object sender, RoutedEventArgs e)
        {
            tbUser = sender as TextBox;
              // After the delay, BeginInvoke at Render priority runs the focus work on this view's
              // dispatcher. Setting SelectionStart to the text length puts the caret after any
              // prefilled name.
              PrismAsyncHelper.DelayAction(() =>
                    {
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() =>
                        {

                        Keyboard.Focus(tbUser);
                        tbUser.Focus();
                            tbUser.SelectionStart = tbUser.Text.Length;
                        }));
                    }, 0.5);
        }

        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }

        private void PB1_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserName_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Environment.Exit ends the process at once with the current exit code and does not
            // close the windows first.
            Environment.Exit(Environment.ExitCode);
        }
    }
}
