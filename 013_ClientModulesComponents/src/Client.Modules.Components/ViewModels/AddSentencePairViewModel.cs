/*
 * Drives a popup for adding a source and target sentence pair to the memory library held in the
 * client cache. On load it clears both texts, fetches every language flag, and builds two separate
 * language menus whose checked entries are the cached source and target languages. OKCommand
 * validates both texts, saves the pair through the service proxy and then confirms, while
 * CancelCommand closes the popup unconfirmed. The popup host sets Notification and
 * FinishInteraction through IInteractionRequestAware, and both commands rely on them.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.ViewModel;
using Core.ClientService.Client;
using Core.Model;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Client.EntityModels.Login;
using Client.Basic;
using Client.MapModels;
using Client.Service.WcfService;
using Client.Service.StaticService;
using Core.ClientService.Model;
using Client.Controls.Controls;

namespace Client.Modules.Components.ViewModels
{
    public class AddSentencePairViewModel : ViewModelBase, IInteractionRequestAware
    {
        #region Param

        private MenuInfoVModel _SourceLangCBModel;
        public MenuInfoVModel SourceLangCBModel
        {
            get { return _SourceLangCBModel; }
            set
            {
                _SourceLangCBModel = value;
                this.RaisePropertyChanged("SourceLangCBModel");
            }
        }

        private CBViewModel _SourceLangCBModels;
        public CBViewModel SourceLangCBModels
        {
            get { return _SourceLangCBModels; }
            set
            {
                _SourceLangCBModels = value;
                this.RaisePropertyChanged("SourceLangCBModels");
            }
        }

        private MenuInfoVModel _TargetLangCBModel;
        public MenuInfoVModel TargetLangCBModel
        {
            get { return _TargetLangCBModel; }
            set
            {
                _TargetLangCBModel = value;
                this.RaisePropertyChanged("TargetLangCBModel");
            }
        }

        private CBViewModel _TargetLangCBModels;
        public CBViewModel TargetLangCBModels
        {
            get { return _TargetLangCBModels; }
            set
            {
                _TargetLangCBModels = value;
                this.RaisePropertyChanged("TargetLangCBModels");
            }
        }

        private string _sourceText;

        public string SourceText
        {
            get { return _sourceText; }
            set 
            {   
                _sourceText = value;
                this.RaisePropertyChanged("SourceText");
            }
        }

        private string _targetText;

        public string TargetText
        {
            get { return _targetText; }
            set 
            {
                _targetText = value;
                this.RaisePropertyChanged("TargetText");
            }
        }

        private ICallBackNotification _notification;

        public RelayCommand OKCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }
        public Action FinishInteraction { get; set; }
        /// <summary>
        /// The setter casts the incoming notification, so anything that does not implement
        /// ICallBackNotification throws InvalidCastException.
        /// </summary>
        public INotification Notification { get { return _notification; } set { SetProperty(ref _notification, (ICallBackNotification)value, "Notification"); } }
        #endregion

        #region WebService

        /// <summary>
        /// Each instance creates its own LocalClientService, which LoadedAction uses to fetch the
        /// language flags.
        /// </summary>
        private LocalClientService LocalClientService = new LocalClientService();
        #endregion

        #region Init AddSentencePair

        public AddSentencePairViewModel()
        {
            this.InitCommand();
            // Placeholders so the selected-language properties are not null before LoadedAction
            // replaces them.
            SourceLangCBModel = new MenuInfoVModel();
            TargetLangCBModel = new MenuInfoVModel();
            MessageReceiver.MessageReceive(this, "UpdateLangMenus", (Arg) =>
            {
            });
        }

        private void InitCommand()
        {
            OKCommand = new RelayCommand(async () =>
            {
                // Rejects a null, empty or whitespace-only text on either side with an info
                // message and leaves the popup open.
                if (string.IsNullOrWhiteSpace(SourceText) || string.IsNullOrWhiteSpace(TargetText) || string.IsNullOrWhiteSpace(SourceText.TrimEnd(' ').TrimStart(' ')) || string.IsNullOrWhiteSpace(TargetText.TrimEnd(' ').TrimStart(' ')))
                {
                    MessageBase.Info(LanguageManager.Lang.StringMsg_EnterNullText);
                    return;
                }
                //保存句子
                await SaveSentence();

                // Confirmation is set only after the save has been awaited, and FinishInteraction
                // is invoked only when the host has supplied it.
                _notification.Confirmed = true;
                FinishInteraction?.Invoke();
            }, () =>
            {
                return true;
            });

            CancelCommand = new RelayCommand(() =>
            {
                // Clears any callback items so the caller receives nothing from a cancelled popup.
                _notification.CallBackItems = null;
                _notification.Confirmed = false;
                FinishInteraction?.Invoke();
            });

        }

        private async Task SaveSentence()
        {
            // The memory library tag is cast to long, and each combo Tag (a language code) is
            // converted with Enum.Parse, which throws ArgumentException when the code names no
            // LanguageType member; null texts are sent as empty strings.
            await this.ExecuteRequestAsync(ClientManager.Proxy.AddOrUpdateMemoryItemAsync((long)(CacheService.Current.MemoryLib.Tag), (LanguageType)Enum.Parse(typeof(LanguageType), SourceLangCBModel.Tag.ToString()), (LanguageType)Enum.Parse(typeof(LanguageType), TargetLangCBModel.Tag.ToString()), SourceText == null ? "" : SourceText, TargetText == null ? "" : TargetText));
        }

        /// <summary>
        /// 页面加载执行的方法
        /// </summary>
        public override async void LoadedAction()
        {
            base.LoadedAction();
            // Both texts are cleared on every load so a reopened popup starts empty.
            SourceText = TargetText = null;
            //获取所有语种
            List<FlagInfo> AllFlags = await LocalClientService.GetAllFlags();         
            List<Client.MapModels.FlagInfoVModel> CacheFlags = CacheService.Current.Flags;
            LocalClientService.FlagInfo4Lang(AllFlags);
            // The cached flags marked as source and target language decide which entry starts
            // checked in each menu.
            var SLang = CacheFlags.FirstOrDefault(T => T.IsSourceLang == true);
            var TLang = CacheFlags.FirstOrDefault(T => T.IsTargetLang == true);

            //语种菜单
            List<MenuInfoVModel> mis = AllFlags.Clone().Select(flag => new MenuInfoVModel()
            {
                Tag = flag.LangCode,
                Name = flag.Name,
                IsChecked = false
            }).ToList();
            // The menu entry whose Tag text equals the cached source language code is checked
            // before the CBViewModel is built, and the combo's DefaultModel becomes the selected
            // source language.
            mis.FirstOrDefault(T => T.Tag.ToString() == SLang.LangCode).IsChecked = true;

            SourceLangCBModels = new CBViewModel(mis, "Combo");
            SourceLangCBModel = SourceLangCBModels.DefaultModel;
            List<MenuInfoVModel> mit = AllFlags.Clone().Select(flag => new MenuInfoVModel()
            {
                Tag = flag.LangCode,
                Name = flag.Name,
                IsChecked = false
            }).ToList();
            // Works the same way as the source menu, but on its own list of new MenuInfoVModel
            // objects, so checking an entry here leaves the source menu untouched.
            mit.FirstOrDefault(T => T.Tag.ToString() == TLang.LangCode).IsChecked = true;
            TargetLangCBModels = new CBViewModel(mit, "Combo");
            TargetLangCBModel = TargetLangCBModels.DefaultModel;
        }
        #endregion
    }
}
