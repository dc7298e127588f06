/*
 * Controls how the window holding the associated element opens and closes. On load it centres the
 * window, plays LoadedStoryboard, and sends a "loaded" notification picked by the view model's
 * MessageTag. A close request is cancelled once so Storyboard can play. Its Completed handler sets
 * canCloseOwnerWindow, runs the message view model's actions and calls Close again, which then
 * goes through. When CacheService.Current.IsZero is true, the window closes at once without the
 * animation. Setting IsDisConnected to false sends every loaded notification at once.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.ViewModel;
using Client.Service.StaticService;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media.Animation;

namespace Client.Controls.Behaviors
{
    public class PreCloseWindowBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty IsDisConnectedProperty =
            DependencyProperty.Register("IsDisConnected", typeof(bool), typeof(PreCloseWindowBehavior),
                new PropertyMetadata(false, (sender, e) =>
                {
                    // The value is parsed from its text, so true does nothing and false sends all
                    // seven notifications, the same set that HandleMessageToLoaded picks from one
                    // at a time.
                    if (e.NewValue != null && !bool.Parse(e.NewValue.ToString()))
                    {
                        MessageBase.Notify("SettingLoaded", "");
                        MessageBase.Notify("SetLangLoaded", "");
                        MessageBase.Notify("ModifyPasswordLoaded", "");
                        MessageBase.Notify("SetChatAddressLoaded", "");
                        MessageBase.Notify("SetMemoriesAndFilesLoaded", "");
                        MessageBase.NotifyObject("AddMemoryLoaded", false);
                        MessageBase.NotifyObject("FirstMemoryLoaded", true);
                    }
                }));

        public static readonly DependencyProperty StoryboardProperty =
            DependencyProperty.Register("Storyboard", typeof(Storyboard), typeof(PreCloseWindowBehavior),
                new PropertyMetadata(null));

        public static readonly DependencyProperty LoadedStoryboardProperty =
            DependencyProperty.Register("LoadedStoryboard", typeof(Storyboard), typeof(PreCloseWindowBehavior),
                new PropertyMetadata(null));

        /// <summary>
        /// False from attach until the closing storyboard finishes. It lets the second Close call,
        /// made in Storyboard_Completed, pass through OwnerWindow_Closing.
        /// </summary>
        private bool canCloseOwnerWindow;

        private Window ownerWindow;

        public bool IsDisConnected
        {
            get { return (bool)GetValue(IsDisConnectedProperty); }
            set { SetValue(IsDisConnectedProperty, value); }
        }

        private void OwnerWindow_Closing(object sender, CancelEventArgs e)
        {
            // With no cache service, the close goes ahead with no animation and no view-model
            // actions.
            if (CacheService.Current == null) return;
            if (CacheService.Current.IsZero)
            {
                if (ownerWindow.DataContext is MessageViewModel messageVM)
                {
                    // FalseAction runs before CloseAction, and only when FalseActionWhenClose is
                    // set. Storyboard_Completed repeats the same order.
                    if (messageVM.FalseActionWhenClose)
                    {
                        messageVM.FalseAction?.Invoke();
                    }

                    messageVM.CloseAction?.Invoke();
                }
            }
            else
            {
                if (!canCloseOwnerWindow)
                {
                    e.Cancel = true;
                    // Completed is hooked just before Begin and unhooked in its handler, so
                    // repeated close attempts do not stack handlers.
                    if (Storyboard != null) Storyboard.Completed += Storyboard_Completed;
                    Storyboard?.Begin(this.AssociatedObject);
                }
            }
        }

        private void Storyboard_Completed(object sender, EventArgs e)
        {
            // The flag must be set before Close is called below; otherwise Closing would cancel
            // again and start the animation in a loop.
            canCloseOwnerWindow = true;
            Storyboard.Completed -= Storyboard_Completed;
            if (ownerWindow.DataContext is MessageViewModel messageVM)
            {
                if (messageVM.FalseActionWhenClose)
                {
                    messageVM.FalseAction?.Invoke();
                }

                messageVM.CloseAction?.Invoke();
            }

            ownerWindow.Close();
        }

        private void OwnerWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        public Storyboard Storyboard
        {
            get { return (Storyboard)GetValue(StoryboardProperty); }
            set { SetValue(StoryboardProperty, value); }
        }

        public Storyboard LoadedStoryboard
        {
            get { return (Storyboard)GetValue(LoadedStoryboardProperty); }
            set { SetValue(LoadedStoryboardProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // GetWindow returns null if the element is not yet inside a window. In that case no
            // window events are hooked and the close interception never runs.
            this.ownerWindow = Window.GetWindow(this.AssociatedObject);
            if (ownerWindow != null)
            {
                ownerWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                ownerWindow.IsVisibleChanged += OwnerWindow_IsVisibleChanged;
                ownerWindow.Closing += OwnerWindow_Closing;
                this.ownerWindow.Loaded += OwnerWindow_Loaded;
            }

            canCloseOwnerWindow = false;
        }

        private void OwnerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (LoadedStoryboard != null) this.LoadedStoryboard.Completed += LoadedStoryboard_Completed;
            LoadedStoryboard?.Begin(this.AssociatedObject);
            // The tag notification is sent while LoadedStoryboard is still playing, because Begin
            // does not wait for the animation to finish.
            if (CacheService.Current != null)
            {
                HandleMessageToLoaded();
            }

            if (LoadedStoryboard != null) this.LoadedStoryboard.Completed -= LoadedStoryboard_Completed;
            this.ownerWindow.Activate();
            // Asks WPF to re-evaluate CanExecute on commands, so command-bound controls in the
            // newly shown window update their enabled state.
            CommandManager.InvalidateRequerySuggested();
        }

        private void LoadedStoryboard_Completed(object sender, EventArgs e)
        {
        }

        private void HandleMessageToLoaded()
        {
            // Only a CallBackNotification data context is handled. A tag that matches no case
            // sends nothing.
            if (ownerWindow.DataContext is CallBackNotification viewModel)
            {
                switch (viewModel.MessageTag)
                {
                    case "Settings":
                        MessageBase.Notify("SettingLoaded", "");
                        return;
                    case "SetLang":
                        MessageBase.Notify("SetLangLoaded", "");
                        return;
                    case "Password":
                        MessageBase.Notify("ModifyPasswordLoaded", "");
                        return;
                    case "ChatAddress":
                        MessageBase.Notify("SetChatAddressLoaded", "");
                        return;
                    case "MemoriesAndFiles":
                        MessageBase.Notify("SetMemoriesAndFilesLoaded", "");
                        return;
                    case "AddMemory":
                        MessageBase.NotifyObject("AddMemoryLoaded", false);
                        return;
                    case "FirstMemory":
                        MessageBase.NotifyObject("FirstMemoryLoaded", true);
                        return;
                }
            }
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
        }
    }
}
