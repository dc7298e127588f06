/*
 * Base view control that sets up its view model once on load and tears it down when the host
 * window closes. The first Loaded event runs LoadedCommand unless IsNotLoadedExcute is set, hooks
 * the window's Closing event, flags the view model IsLoadedReady and applies a theme style. On
 * closing, it either asks for confirmation while IsTranslating is true, or nulls command and
 * collection properties by reflection and disposes the subscription tokens.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.Common.Base;
using System.Reflection;
using Client.Common.ViewModel;
using Client.Controls.Controls;

namespace Client.Controls.Base
{
    /// <summary>
    /// 界面类基础
    /// </summary>
    public class DrariniaUserControl : UserControl
    {
        public DrariniaUserControl()
        {
            this.Loaded += DrariniaUserControl_Loaded;
        }

        /// <summary>
        /// A host window whose type matches the main window's type gets the translation check. Any
        /// other window with a ViewModelBase context goes straight to cleanup without asking.
        /// </summary>
        private void DrariniaUserControl_Closing(object sender, CancelEventArgs e)
        {
            if (this.DataContext is ViewModelBase && Window.GetWindow(this).GetType() == Application.Current.MainWindow.GetType())
            {
                if ((this.DataContext as ViewModelBase).IsTranslating )
                {
                    // The close is cancelled first. The confirm callback sets Cancel back to false
                    // and disposes the tokens, while the other callback keeps the close cancelled.
                    e.Cancel = true;
                    MessageBase.Confirm("有文件正在翻译 ！确认退出？", () =>
                    {
                        e.Cancel = false;
                        var context = this.DataContext as ViewModelBase;
                        context.SubscriptionTokens.ForEach(Token => { Token.Dispose(); });
                        MessageBase.Notify("DisposeNotify", "");
                    }, () =>
                    {
                        e.Cancel = true;

                    }, true);
                }
                else
                {
                    var Dt = this.DataContext as ViewModelBase;
                    // Reflection over the view model's public properties. Those typed exactly as
                    // RelayCommand, and those whose type name contains ObservableCollection, are
                    // set to null; a generic type's name such as ObservableCollection`1 matches.
                    PropertyInfo[] properties = Dt.GetType().GetProperties();
                    var RelayCommandLs = properties.ToList().FindAll(T => T.PropertyType == typeof(RelayCommand));
                    RelayCommandLs.ForEach(T =>
                    {
                        T.SetValue(Dt, null);
                    });
                    var ObservableCollectionLs = properties.ToList().FindAll(T => T.PropertyType.Name.Contains("ObservableCollection"));
                    ObservableCollectionLs.ForEach(T => { T.SetValue(Dt, null); });
                    //Token取消
                    Dt.SubscriptionTokens.ForEach(Token => { Token.Dispose(); });

                    Dt = null;
                }
            }
            else if (this.DataContext is ViewModelBase)
            {
                var Dt = this.DataContext as ViewModelBase;
                PropertyInfo[] properties = Dt.GetType().GetProperties();
                var RelayCommandLs = properties.ToList().FindAll(T => T.PropertyType == typeof(RelayCommand));
                RelayCommandLs.ForEach(T =>
                {
                    T.SetValue(Dt, null);
                });
                var ObservableCollectionLs = properties.ToList().FindAll(T => T.PropertyType.Name.Contains("ObservableCollection"));
                ObservableCollectionLs.ForEach(T => { T.SetValue(Dt, null); });
                //Token取消
                Dt.SubscriptionTokens.ForEach(Token => { Token.Dispose(); });
                Dt = null;
            }
        }
        private void DrariniaUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ViewModelBase)
            {
                ViewModelBase dataContext = this.DataContext as ViewModelBase;
                // IsLoadedReady lives on the view model, so a view model shared by several
                // controls is set up only by whichever control loads first.
                if (!dataContext.IsLoadedReady)
                {
                    if (!this.IsNotLoadedExcute)
                    {
                        dataContext.LoadedCommand.Execute(null);
                    }
                    // Window.GetWindow returns null when the control is not hosted in a window,
                    // and then no Closing handler is attached.
                    if (Window.GetWindow(this) is Window win)
                    {
                        win.Closing += DrariniaUserControl_Closing;
                    }
                    dataContext.IsLoadedReady = true;
                    ResourceDictionary resource = new ResourceDictionary()
                    {
                        Source = new Uri("pack://application:,,,/Client.Controls;component/Themes/Theme.Style.xaml", UriKind.RelativeOrAbsolute)
                    };
                    Style style = resource["AsyncUserControlStyle"] as Style;
                    this.Style = style;
                }

            }
        }
        private void DrariniaUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// When true, the first load skips LoadedCommand but still hooks the window and applies the
        /// style. It must be set before Loaded fires to have any effect, and it defaults to false.
        /// </summary>
        public bool IsNotLoadedExcute
        {
            get { return (bool)GetValue(IsNotLoadedExcuteExcuteProperty); }
            set { SetValue(IsNotLoadedExcuteExcuteProperty, value); }
        }
        public static readonly DependencyProperty IsNotLoadedExcuteExcuteProperty = DependencyProperty.Register("IsNotLoadedExcute", typeof(bool), typeof(DrariniaUserControl), new PropertyMetadata(false));

    }
}
