/*
 * Backs an about panel: when the view loads it fetches the user's remaining word count and due
 * date through the service proxy, reads the user name and domain type from the client cache, and
 * fills every label from the language manager, using Korean-specific texts for the South Korea
 * region. Each display value is held in a private string and exposed through a property that
 * raises PropertyChanged, so the bound view refreshes as LoadedAction assigns them. Two commands
 * raise interaction requests, one for a licence view and one for a web frame.
 */
using Prism.Interactivity.InteractionRequest;
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Core.ClientService.Client;
using Core.ClientService.Model;
using Core.Model;
using System;
using System.Threading.Tasks;

namespace Client.Modules.Components.ViewModels
{
    public class AboutTELBEZOViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing fields for the About* and label properties below; although they share names with
        /// LanguageManager entries, they hold only the text this view model assigned, and
        /// StringLabel_Basic backs AboutBasic.
        /// </summary>
        private string StringLabel_AboutAllowContent;
        private string StringLabel_Basic;
        private string StringLabel_CurrentRemain;
        private string StringLabel_Due;
        private string StringLabel_AboutWeb;
        private string StringLabel_AboutCompanyWebSite;
        private string StringLabel_AboutCompany;
        private string StringLabel_AboutVersion;

        /// <summary>
        /// Raised by ShowLinsenceCommand; whatever subscribes to this request's Raised event in the
        /// view decides what is shown.
        /// </summary>
        public InteractionRequest<ICallBackNotification> CallTELBEZOLinsenceRequest { get; set; }
        /// <summary>
        /// Raised by ShowTELBEZO666WebCommand in the same way.
        /// </summary>
        public InteractionRequest<ICallBackNotification> CallTELBEZOWebFrameRequest { get; set; }
        public AboutTELBEZOViewModel()
        {
            CallTELBEZOLinsenceRequest = new InteractionRequest<ICallBackNotification>();
            CallTELBEZOWebFrameRequest = new InteractionRequest<ICallBackNotification>();
            ShowLinsenceCommand = new RelayCommand(() =>
            {
                string notificationTitle = "";
                // Raised with an empty title and a callback that does nothing, so closing the
                // shown content triggers no follow-up here.
                CallTELBEZOLinsenceRequest.Raise(new CallBackNotification() { Title = notificationTitle }, r =>
                {
                });
            });

            ShowTELBEZO666WebCommand = new RelayCommand(() =>
            {
                string notificationTitle = "";
                CallTELBEZOWebFrameRequest.Raise(new CallBackNotification() { Title = notificationTitle }, r =>
                {
                });
            });
        }

        public RelayCommand ShowLinsenceCommand { get; set; }
        public RelayCommand ShowTELBEZO666WebCommand { get; set; }

        /// <summary>
        /// This is async void, so the caller does not wait, and every label below is assigned only
        /// after the remaining-words request completes.
        /// </summary>
        public async override void LoadedAction()
        {
            base.LoadedAction();

            UserWord word = await GetLeftWordsCount();
            RemainWordsCount = word.RemainWords.ToString();
            // A missing due date gives an empty string instead of a formatted year-month-day
            // value.
            DueDate = word.DateDue == null ? "" : word.DateDue.Value.ToString("yyyy-MM-dd");
            // The user name is shown in lower case.
            UserName = Service.StaticService.CacheService.Current.User.UserName.ToLower();
            DomainType = Service.StaticService.CacheService.Current.DomainType.ToString();
            CurrentRemain = LanguageManager.Lang.StringLabel_CurrentRemain + ": ";
            // Each Trim removes its character from both ends: a label "(Due)" becomes "Due)" after
            // the first trim, "Due" after the second, and "Due: " once the suffix is added.
            Due = LanguageManager.Lang.StringLabel_Due.Trim('(').Trim(')') + ": ";
            AboutWeb = LanguageManager.Lang.StringLabel_AboutWeb;
            // For South Korea the licence link and allowed-content texts are blanked and Korean
            // variants of the company, basic and website labels are used; every other region uses
            // the default labels.
            if (CountryBase.CountryRegion == CountryRegion.SouthKorea)
            {
                AboutCompany = LanguageManager.Lang.StringLabel_AboutCompanyKR;
                AboutViewLicense = "";
                AboutBasic = LanguageManager.Lang.StringLabel_AboutBasicKR;
                AboutAllowContent = "";
                AboutCompanyWebSite = LanguageManager.Lang.StringLabel_AboutCompanyWebSiteKR;
            }
            else
            {
                AboutCompany = LanguageManager.Lang.StringLabel_AboutCompany;
                AboutViewLicense = LanguageManager.Lang.StringLabel_AboutViewLicense;
                AboutBasic = LanguageManager.Lang.StringLabel_AboutBasic;
                AboutAllowContent = LanguageManager.Lang.StringLabel_AboutAllowContent;
                AboutCompanyWebSite = LanguageManager.Lang.StringLabel_AboutCompanyWebSite;
            }
            AboutVersion = LanguageManager.Lang.StringLabel_AboutVersion;
        }

        /// <summary>
        /// Routes the proxy call through ExecuteRequestAsync from the base class and returns its
        /// UserWord unchanged.
        /// </summary>
        private async Task<UserWord> GetLeftWordsCount()
        {
            UserWord ua = await this.ExecuteRequestAsync(ClientManager.Proxy.GetRemainWordsAsync());
            return ua;
        }
        /// <summary>
        /// Each string property stores the value and raises PropertyChanged with its own name so
        /// bindings update; that name string must match the property name exactly.
        /// </summary>
        public string AboutAllowContent
        {
            get { return this.StringLabel_AboutAllowContent; }
            set
            {
                this.StringLabel_AboutAllowContent = value;
                this.RaisePropertyChanged("AboutAllowContent");
            }
        }
        public string AboutBasic
        {
            get { return this.StringLabel_Basic; }
            set
            {
                this.StringLabel_Basic = value;
                this.RaisePropertyChanged("AboutBasic");
            }
        }
        public string CurrentRemain
        {
            get { return this.StringLabel_CurrentRemain; }
            set
            {
                this.StringLabel_CurrentRemain = value;
                this.RaisePropertyChanged("CurrentRemain");
            }
        }
        public string Due
        {
            get { return this.StringLabel_Due; }
            set
            {
                this.StringLabel_Due = value;
                this.RaisePropertyChanged("Due");
            }
        }
        public string AboutWeb
        {
            get { return this.StringLabel_AboutWeb; }
            set
            {
                this.StringLabel_AboutWeb = value;
                this.RaisePropertyChanged("AboutWeb");
            }
        }
        public string AboutCompanyWebSite
        {
            get { return this.StringLabel_AboutCompanyWebSite; }
            set
            {
                this.StringLabel_AboutCompanyWebSite = value;
                this.RaisePropertyChanged("AboutCompanyWebSite");
            }
        }
        public string AboutCompany
        {
            get { return this.StringLabel_AboutCompany; }
            set
            {
                this.StringLabel_AboutCompany = value;
                this.RaisePropertyChanged("AboutCompany");
            }
        }
        public string AboutVersion
        {
            get { return StringLabel_AboutVersion; }
            set
            {
                StringLabel_AboutVersion = value;
                this.RaisePropertyChanged("AboutVersion");
            }
        }

        /// <summary>
        /// Emptied for South Korea and filled with the licence link text everywhere else.
        /// </summary>
        private string _AboutViewLicense;
        public string AboutViewLicense
        {
            get { return _AboutViewLicense; }
            set
            {
                _AboutViewLicense = value;
                this.RaisePropertyChanged("AboutViewLicense");
            }
        }

        private string _domainType;
        public string DomainType
        {
            get { return _domainType; }
            set
            {
                _domainType = value;
                this.RaisePropertyChanged("DomainType");
            }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                this.RaisePropertyChanged("UserName");
            }
        }

        // RemainWordsCount
        private string _remainWordsCount;
        /// <summary>
        /// Text form of the RemainWords count, set by LoadedAction.
        /// </summary>
        public string RemainWordsCount
        {
            get { return _remainWordsCount; }
            set
            {
                _remainWordsCount = value;
                this.RaisePropertyChanged("RemainWordsCount");
            }
        }

        // DueDate
        private string _dueDate;
        public string DueDate
        {
            get { return _dueDate; }
            set
            {
                _dueDate = value;
                this.RaisePropertyChanged("DueDate");
            }
        }
    }
}
