/*
 * Runs a dialog for choosing a domain and creating a memory library from it. Three messages
 * (AddMemoryLoaded, FirstMemoryLoaded, UpdateLangMenus) each reload the domain list and then send
 * AdjustAddMemoryUI, with true only for FirstMemoryLoaded. The OK command checks that a domain is
 * selected and asks the server to add a library for that domain's ID. It then broadcasts
 * UpdateMemoryLibs, runs Action, confirms the notification and ends the interaction. The public
 * FromOK and AddOK flags record which outcome OK reached.
 */
using Client.Basic;
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Client.Controls.Controls;
using Client.MapModels;
using Core.ClientService.Client;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Client.Modules.LoginV2.ViewModels
{
    public class FirstMemoryViewModel : ViewModelBase, IInteractionRequestAware
    {
        #region --字段--
        /// <summary>
        /// Set only through Notification, whose setter casts, so any INotification that is not a
        /// CallBackNotification throws InvalidCastException. OK writes Confirmed on it, so
        /// Notification must be set before OK runs.
        /// </summary>
        private CallBackNotification _notification;
        /// <summary>
        /// Invoked last by the OK command, after Confirmed is set, to end the interaction.
        /// </summary>
        public Action FinishInteraction
        {
            get; set;
        }
        public INotification Notification
        {
            get
            {
                return _notification;
            }
            set
            {
                SetProperty(ref _notification, (CallBackNotification)value);
            }
        }

        private Action _Action;
        public Action Action
        {
            get { return _Action; }
            set
            {
                _Action = value; RaisePropertyChanged("Action");
            }
        }

        /// <summary>
        /// Replaced on every InitData call with a handler that sends DisposeNotify.
        /// </summary>
        private Action _falseAction;
        public Action FalseAction
        {
            get
            {
                return _falseAction;
            }
            set
            {
                _falseAction = value;
                RaisePropertyChanged("FalseAction");
            }
        }

        private MenuInfoVModel _domainCBModel;

        public MenuInfoVModel DomainCBModel
        {
            get { return _domainCBModel; }
            set { _domainCBModel = value; RaisePropertyChanged("DomainCBModel"); }
        }

        /// <summary>
        /// FromOK becomes true when OK finds no selection and again after a library is created.
        /// AddOK becomes true only after creation. Nothing in this class resets either flag.
        /// </summary>
        public bool FromOK;
        public bool AddOK;
        public bool IsFirst;
        private CBViewModel _DomainCBModels;

        public CBViewModel DomainCBModels
        {
            get { return _DomainCBModels; }
            set
            {
                _DomainCBModels = value;
                RaisePropertyChanged("DomainCBModels");
            }
        }
        #endregion

        #region --开放命令--
        public RelayCommand OKCommand { get; private set; }

        #endregion

        #region --构造/初始化--

        public FirstMemoryViewModel()
        {
            InitCommand();
            InitAggs();
        }

        public void InitAggs()
        {
            // All three subscriptions await the same reload before sending the UI adjustment, so
            // the adjustment sees the new DomainCBModels.
            MessageReceiver.MessageReceive(this, "AddMemoryLoaded", async (Arg) =>
            {
                await InitData();
                MessageBase.NotifyObject("AdjustAddMemoryUI", false);
            });

            MessageReceiver.MessageReceive(this, "FirstMemoryLoaded", async (Arg) =>
            {
                await InitData();
                MessageBase.NotifyObject("AdjustAddMemoryUI", true);
            });
            MessageReceiver.MessageReceive(this, "UpdateLangMenus", async (Arg) =>
            {
                await InitData();
                MessageBase.NotifyObject("AdjustAddMemoryUI", false);
            });
        }

        /// <summary>
        /// 初始化确认命令
        /// </summary>
        private void InitCommand()
        {
            // When no usable domain is selected, OK shows a message, sets FromOK and returns
            // without confirming, so the dialog stays open.
            OKCommand = new RelayCommand(async () =>
            {
                MenuInfoVModel model = DomainCBModel;
                if (DomainCBModel == null || DomainCBModel.Name == null)
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_SelectDefaultDomainType);
                    FromOK = true;
                    return;
                }
                // CreateMemoryLib sets AddOK after its request is awaited, so by the time control
                // reaches the AddOK check below, AddOK is already true.
                await CreateMemoryLib(model);
                MessageBase.Notify("UpdateMemoryLibs", "");
                if (AddOK)
                {
                    Action?.Invoke();
                }
                _notification.Confirmed = true;
                FinishInteraction?.Invoke();
            }, () =>
             {
                 // Always enabled; the selection check happens inside the command body instead.
                 return true;
             });
        }


        public async Task CreateMemoryLib(MenuInfoVModel model)
        {
            await this.ExecuteRequestAsync(ClientManager.Proxy.AddMemoryLibAsync(model.ID), () => { });
            FromOK = AddOK = true;
        }
        #endregion

        public override void LoadedAction()
        {
            base.LoadedAction();
        }
        /// <summary>
        /// Resets the selection to a blank MenuInfoVModel whose Name is null, so OK reports "no
        /// selection" until the user picks a domain.
        /// </summary>
        public async Task InitData()
        {
            FalseAction = () =>
             {
                 MessageBase.Notify("DisposeNotify", "");
             };
            DomainCBModel = new MenuInfoVModel();
            var domains = await this.ExecuteRequestAsync(ClientManager.Proxy.GetDomainsAsync());
            List<MenuInfoVModel> models = new List<MenuInfoVModel>();
            // A domain with null Domains becomes a leaf entry. A domain with children becomes a
            // parent entry holding them. A domain with an empty, non-null list is dropped. For
            // example, A(null), B(2 children) and C(empty) give two entries: A, and B with 2
            // items.
            domains.ForEach(domain =>
            {
                if (domain.Domains != null)
                {
                    if (domain.Domains.Count > 0)
                    {
                        models.Add(new MenuInfoVModel()
                        {
                            Name = domain.Content,
                            ID = domain.Id,
                            Items = new ObservableCollection<MenuInfoVModel>(domain.Domains.Select(d => new MenuInfoVModel() { Name = d.Content, ID = d.Id }).ToList())
                        });
                    }
                }
                else
                {
                    models.Add(new MenuInfoVModel()
                    {
                        Name = domain.Content,
                        ID = domain.Id
                    });
                }
            });
            // On an empty result the old DomainCBModels stays bound, although the selection above
            // has already been reset.
            if (models.Count == 0)
            {
                MessageBase.Info("Get Domains Failed!");
                return;
            }
            DomainCBModels = new CBViewModel(models, "Menu");
        }
    }
}
