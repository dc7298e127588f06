/*
 * Login shell window that keeps Prism's module manager so it can load the login module by name
 * when the bootstrapper asks. One button switches the UI language between zh-CN and en-US by
 * repointing a shared language dictionary, and another sends a sample notification message.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Controls;
using Client.Controls.Base;
using Client.MapModels;
using Client.Modules.LoginV2;
using Client.Service;
using Prism.Modularity;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Wpf.Shell.Views
{
    /// <summary>
    /// LoginMain.xaml 的交互逻辑
    /// </summary>
    public partial class LoginMain : Window
    {
        private IModuleManager _moduleManager;

        /// <summary>
        /// Starts as zh-CN and flips between zh-CN and en-US on each language button click.
        /// </summary>
        private string lang = "zh-CN";
        public LoginMain(IModuleManager moduleManager)
        {
            InitializeComponent();
            _moduleManager = moduleManager;
        }

        public void LoadLoginAction()
        {
            // Must match the ModuleName set in the catalog, because the module was registered
            // OnDemand and this call is what loads it.
            _moduleManager.LoadModule("LoginV2Module");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show( LanguageManager.Lang.StringLogin);
            // When lang is zh-CN, a click first shows the login string in the current language and
            // then sets lang to en-US.
            lang = lang == "zh-CN"
                ? "en-US"
                : "zh-CN";
           
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    var LanguageDictionary =
                        Application.LoadComponent(new Uri("/Client.Controls;component/Themes/Language.xaml",
                            UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    var LanguageManager =
                        LanguageDictionary["LanguageManager"] as LanguageManager;
                    // For en-US this points the shared LanguageManager at
                    // /Client.Controls;component/Language/en-US.xaml. The click already runs on
                    // the UI thread, so Invoke runs this at once.
                    LanguageManager.Language.Source = new Uri( "/Client.Controls;component/Language/" + lang + ".xaml" , UriKind.RelativeOrAbsolute);
                });
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Message key passed with the payload below to MessageBase.NotifyObject.
            var name = "ShowOrHideSmallNotify";

            // The Time string has a space before its four fractional-second digits.
            NotifyData data = new NotifyData { IsShow = true, Info = new TranslatelNotifyUIModel { NotifyType = NotifyType.Start, Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss .ffff"), Message = "ASDASDASD.DOCX" } };

            MessageBase.NotifyObject(name, data);
        }
    }
}
