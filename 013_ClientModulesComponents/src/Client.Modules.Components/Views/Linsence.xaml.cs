/*
 * Shows a license text chosen by the cached language setting. On load it picks the zh-CN resource
 * when the setting equals "zh-CN" and the en-US resource otherwise. It reads that resource as
 * UTF-8, parses it as XAML into a FlowDocument and assigns it to the rich text box. A button
 * closes the hosting window, and the inner scroll viewer is moved to the top when it loads.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Resources;

namespace Client.Modules.Components.Views
{
    /// <summary>
    /// Linsence.xaml 的交互逻辑
    /// </summary>
    public partial class Linsence : UserControl
    {
        public Linsence()
        {
            InitializeComponent();
            this.Loaded += Linsence_Loaded;
        }

        private void Linsence_Loaded(object sender, RoutedEventArgs e)
        {
            Uri uri = null;
            if (Client.Service.StaticService.CacheService.Current.SepicalLang == @"zh-CN")
            {
                 uri = new Uri("/Client.Common;component/License/zh-CN.dat", UriKind.RelativeOrAbsolute);
            }
            else
            {
                 uri = new Uri("/Client.Common;component/License/en-US.dat", UriKind.RelativeOrAbsolute);
            }
            // The component path resolves against the resources of the Client.Common assembly.
            StreamResourceInfo sri = Application.GetResourceStream(uri);
            using (StreamReader sr = new StreamReader(sri.Stream, Encoding.UTF8))
            {
                var s = sr.ReadToEnd();
                StringReader stringReader = new StringReader(s);
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stringReader);
                // The resource text must have a FlowDocument root, because the cast throws for any
                // other element type.
                rich.Document = (FlowDocument)XamlReader.Load(xmlReader);
                
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow finds whichever window hosts this control, so the button closes the
            // dialog that contains the license view.
            Window.GetWindow(this).Close();

        }

        private void PART_ContentHost_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as ScrollViewer).ScrollToTop();
        }
    }
}
