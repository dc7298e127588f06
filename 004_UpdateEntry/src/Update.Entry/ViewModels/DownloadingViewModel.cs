/*
 * Backs the download window. The constructor picks the colours, icon and content model by product
 * type from the Colors dictionary, and DownLoadPercent receives the progress that UpdateEntry
 * reports during the download. Each property setter raises PropertyChanged so that bound window
 * elements refresh.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Update.Entry.Base;

namespace Update.Entry
{
    public class DownloadingViewModel : ModelBase
    {
        private object _ContentModel;

        public object ContentModel
        {
            get { return _ContentModel; }
            set
            {
                _ContentModel = value;
                base.RaisePropertyChanged("ContentModel");
            }
        }

        private double _DownLoadPercent;

        public double DownLoadPercent
        {
            get { return _DownLoadPercent; }
            set
            {
                _DownLoadPercent = value;
                base.RaisePropertyChanged("DownLoadPercent");
            }
        }

        private string _IconPath;

        public string IconPath
        {
            get { return _IconPath; }
            set
            {
                _IconPath = value;
                base.RaisePropertyChanged("IconPath");
            }
        }

        private string _mainColor;

        public string MainColor
        {
            get { return _mainColor; }
            set { _mainColor = value; base.RaisePropertyChanged("MainColor"); }
        }

        private string _backColor;

        public string BackColor
        {
            get { return _backColor; }
            set { _backColor = value; base.RaisePropertyChanged("BackColor"); }
        }

        public DownloadingViewModel(UpdateEntryParas UpdateEntryParas)
        {
            string tag = "";
            // The Normal brushes are read first as defaults. Color.ToString turns each one into
            // #AARRGGBB text.
            var fileStr = System.Windows.Application.LoadComponent(new Uri("Update.Entry;component/Colors/Colors.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
            this.MainColor = (fileStr["ESMainColor_Normal"] as System.Windows.Media.SolidColorBrush).Color.ToString();
            this.BackColor = (fileStr["ESWindowNormalBack_Normal"] as System.Windows.Media.SolidColorBrush).Color.ToString();
            switch (UpdateEntryParas.Type)
            {
                case UpdateType.TELBEZO:
                    tag = UpdateEntryParas.Tag??"";
                    // TELBEZO colours follow the caller's Tag. For example, with Tag Blue the keys
                    // ESMainColor_Blue and ESWindowNormalBack_Blue replace the defaults, but only
                    // when the main-colour key exists; otherwise the Normal colours stay.
                    if (fileStr["ESMainColor_" + tag] != null)
                    {
                        this.MainColor = (fileStr["ESMainColor_" + tag] as System.Windows.Media.SolidColorBrush).Color.ToString();
                        this.BackColor = (fileStr["ESWindowNormalBack_" + tag] as System.Windows.Media.SolidColorBrush).Color.ToString();
                    }
                    ContentModel = new Models.TELBEZOModel();
                    break;
                case UpdateType.DrariniaConverter:
                    // The other two types use fixed keys named after the type, with no fallback to
                    // the Normal colours.
                    tag = "DrariniaConverter";
                    this.MainColor = (fileStr["ESMainColor_" + tag] as System.Windows.Media.SolidColorBrush).Color.ToString();
                    this.BackColor = (fileStr["ESWindowNormalBack_" + tag] as System.Windows.Media.SolidColorBrush).Color.ToString();
                    ContentModel = new Models.DrariniaConverterModel();
                    break;
                case UpdateType.SyteZa:
                    tag = "SyteZa";
                    this.MainColor = (fileStr["ESMainColor_" + tag] as System.Windows.Media.SolidColorBrush).Color.ToString();
                    this.BackColor = (fileStr["ESWindowNormalBack_" + tag] as System.Windows.Media.SolidColorBrush).Color.ToString();
                    ContentModel = new Models.SyteZaModel();
                    break;
                default:
                    break;
            }
            // Tag also names the icon. For TELBEZO with no Tag, or for an unhandled type, tag is
            // empty and the path ends in /Icons/.ico.
            this.IconPath = "pack://application:,,,/Update.Entry;component/Icons/" + tag + ".ico";
        }

        /// <summary>
        /// Reports 10, 20 and so on up to 100 percent, one step every half second on a pool thread,
        /// about five seconds in all. It then returns downPath unchanged and downloads nothing.
        /// </summary>
        public async Task<string> DownFiles(Action<double> percentAction, string downPath)
        {
            return await Task<string>.Run(new Func<string>(() =>
            {
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(500);
                    // percentAction runs on this background thread, not on the UI thread.
                    percentAction((i + 1) * 10);
                }
                return downPath;
            }));
        }

    }


}
