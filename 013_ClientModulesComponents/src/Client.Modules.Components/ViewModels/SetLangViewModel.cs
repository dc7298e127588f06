/*
 * Backs a language-picking dialog opened through a Prism interaction request. On a "SetLangLoaded"
 * message it loads every flag and the user's saved flags, then publishes them as FlagLists with
 * the saved ones selected and the source and target languages marked. The checked command caps how
 * many languages stay selected. OK saves the selection and confirms the notification, while Cancel
 * clears it. Notification must be set before OK or Cancel runs, because both write to it.
 */
using Client.Common.Base;
using Client.Common.Extessions;
using Client.Common.ViewModel;
using Client.EntityModels;
using Client.EntityModels.Login;
using Client.MapModels;
using Client.Service.WcfService;
using Prism.Interactivity.InteractionRequest;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Client.Modules.Components.ViewModels
{
    public class SetLangViewModel : ViewModelBase, IInteractionRequestAware
    {
        /// <summary>
        /// Each view model creates its own service instance for loading and saving flags.
        /// </summary>
        LocalClientService LocalClientService = new LocalClientService();

        #region notification 和相应命令

        private ICallBackNotification _notification;

        private ObservableCollection<FlagInfoVModel> _FlagLists;

        public RelayCommand CheckedCommand { get; private set; }

        public RelayCommand OKCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        public System.Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get { return _notification; }
            // The cast lets null through, but any notification that is not an
            // ICallBackNotification throws here.
            set { SetProperty<ICallBackNotification>(ref _notification, (ICallBackNotification)value); }
        }

        public ObservableCollection<FlagInfoVModel> FlagLists
        {
            get
            {
                return _FlagLists;
            }
            set
            {
                _FlagLists = value;
                RaisePropertyChanged("FlagLists");
            }
        }
        #endregion

        public SetLangViewModel()
        {
            OKCommand = new RelayCommand(async () =>
            {
                // Only the selected items are returned to the caller and mapped back to entities
                // for saving.
                var targets = FlagLists.Where(t => t.IsSelected).ToList();
                _notification.CallBackItems = targets;
                var result = await LocalClientService.SaveUserFlags(targets.ToList().Select(t => FlagInfoMapper.MapVmodelToEntity(t)).ToList());
                // The dialog is confirmed and closed only when the save succeeds. On failure it
                // stays open, although CallBackItems already holds the selection.
                if (result)
                {
                    this._notification.Confirmed = true;
                    FinishInteraction?.Invoke();
                }
                else
                {
                    MessageBase.Info("Save Failed!");
                }
            }, () => true);
            CancelCommand = new RelayCommand(() =>
            {
                // Cancel returns no items and an unconfirmed result before closing.
                this._notification.CallBackItems = null;
                this._notification.Confirmed = false;
                FinishInteraction?.Invoke();
            });

            // Data loads when this message arrives rather than in LoadedAction, with an empty
            // completion callback.
            MessageReceiver.MessageReceive(this, "SetLangLoaded", async (data) =>
            {
               await this.ExecuteRequestAsync(InitData(), () =>
                {
                });
            });
            InitCommand();
        }

        private void InitCommand()
        {
            // Nothing happens for a null or non-FlagInfoVModel parameter, or for the source or
            // target language.
            CheckedCommand = new RelayCommand((obj) =>
            {
                var item = obj as FlagInfoVModel;
                item?.Action(() =>
                {
                    // 源语言和目标语言默认选中，且不能取消
                    (!item.IsSourceLang && !item.IsTargetLang).TrueAction(() =>
                    {
                        // 设置的语言超过12种
                        (FlagLists.Count(t => t.IsSelected) > 12).TrueAction(() =>
                        {
                            // 将可以取消的选择项取消
                            var _canremoveitem = FlagLists.LastOrDefault(t => t.IsSelected &&
                            !t.IsSourceLang &&
                            !t.IsTargetLang && t.LangCode != item.LangCode);
                            // 如果找到了，则将其取消
                            _canremoveitem?.Action(()=> {
                                // Example: with 13 selected, the last removable selected item
                                // other than the clicked one is cleared, leaving 12. The clicked
                                // item is then selected if it is not already.
                                _canremoveitem.IsSelected = false;
                                (FlagLists.Any(t => t.IsSelected && t.LangCode == item.LangCode)).FalseAction(()=> {
                                    item.IsSelected = true;
                                });
                            });
                           

                            (FlagLists.Count(t => t.IsSelected) < 12).TrueAction(()=> {
                                // Re-counts after the removal step and selects the clicked item
                                // only while fewer than 12 are selected.
                                item.IsSelected = true;
                            });
                        });
                    });
                });
            });
        }

        /// <summary>
        /// Left empty because loading is driven by the "SetLangLoaded" message.
        /// </summary>
        public override void LoadedAction()
        {

        }

        private async Task InitData()
        {
            var allLangs = await LocalClientService.GetAllFlags();
            var flags=await LocalClientService.GetUserFlags();
            // The first saved flag marked as source, and the first marked as target, become the
            // fixed languages.
            var sourceLang = flags.FirstOrDefault(T => T.IsSourceLang);
            var targetLang= flags.FirstOrDefault(T => T.IsTargetLang);
            flags.ForEach(flag => {
                // Every saved flag's code must appear in the full list, or FirstOrDefault yields
                // null and this line throws.
                allLangs.FirstOrDefault(T => T.LangCode == flag.LangCode).IsSelected = true;
            });
            // Requires both a source and a target among the saved flags, otherwise sourceLang or
            // targetLang is null here.
            allLangs.FirstOrDefault(T => T.LangCode == sourceLang.LangCode).IsSourceLang = true;
            allLangs.FirstOrDefault(T => T.LangCode == targetLang.LangCode).IsTargetLang = true;
            // Replacing the whole collection goes through the setter, which raises the change
            // notification for the bound list.
            FlagLists = new ObservableCollection<FlagInfoVModel>(LocalClientService.FlagInfo4Lang(allLangs).Select(t => FlagInfoMapper.MapEntityToVModel(t)));
        }
    }
}
