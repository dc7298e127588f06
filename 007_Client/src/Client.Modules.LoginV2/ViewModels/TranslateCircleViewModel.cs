/*
 * Drives the screen shown while a file is being translated. It starts a translation through
 * ClientManager.MergeTranslateFileAsync, turns progress callbacks into percent, split and
 * animation properties, and on success or failure resets shared state and broadcasts messages to
 * the rest of the UI. HandleTransAction first asks with source-language detection on; if a
 * SourceLanguageIsWrongException comes back, the user is asked to confirm, and the local
 * TransAgain repeats the request with detection off and its own token. Cancellation arrives as the
 * "CancelTranslate" message, which cancels whichever token sources HandleTransAction created last.
 * The last percent is kept in a static field so a reloaded view shows it again.
 */
using Client.Common;
using Client.Common.Base;
using Client.Common.Transition;
using Client.Common.ViewModel;
using Client.Controls.Base;
using Client.EntityModels.Enums;
using Client.Service;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Core.Model;
using Core.ClientService.Client;
using Lib.Base;
using Lib.Log;
using Newtonsoft.Json;
using Prism.Events;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Client.Basic;
using System.Threading;
using System.IO;

namespace Client.Modules.LoginV2.ViewModels
{
    public class TranslateCircleViewModel : ViewModelBase
    {
        /// <summary>
        /// Static, so it is shared by every instance. ClientManager_Progress writes it and
        /// LoadedAction reads it back; only TransComplete resets it to "0".
        /// </summary>
        static string CurrentPercent = "0";
        public TranslateCircleViewModel()
        {
            this.LocalClientService = new LocalClientService();
            #region 菜单按钮
            // The parameter is cast to TransFileType?, so callers must pass null or a
            // TransFileType. TransComplete runs this with the detected output type when the view
            // is not in corner mode.
            this.ToMenuFileCommand = new RelayCommand((obj) =>
            {
                IsStartTrans = false;
                IsHasFile = true;
                this.UIModel = new UILogedMenuModel() { FileType = (TransFileType?)obj };

            });
            // Used by HandleTransFailed to leave the progress screen; unlike ToMenuFileCommand it
            // leaves IsHasFile unchanged.
            this.ToMenuCommand = new RelayCommand(() =>
            {
                IsStartTrans = false;
                this.UIModel = new UILogedMenuModel() { };
            });
            this.PercentUIModel = new UIPercentModel()
            {
                Percent = "0"
            };
            #endregion
            this.TTCommand = new RelayCommand(() => { });
        }
        public LocalClientService LocalClientService { get; set; }
        UIModel _PercentUIModel;
        public UIModel PercentUIModel
        {
            get { return _PercentUIModel; }
            set
            {
                _PercentUIModel = value;
                this.RaisePropertyChanged("PercentUIModel");
            }
        }
        UIModel _UIModel;
        public UIModel UIModel
        {
            get { return _UIModel; }
            set
            {
                _UIModel = value;
                this.RaisePropertyChanged("UIModel");
            }
        }
        RelayCommand _ToMenuCommand;
        public RelayCommand ToMenuCommand
        {
            get { return _ToMenuCommand; }
            set
            {
                _ToMenuCommand = value;
                this.RaisePropertyChanged("ToMenuCommand");
            }
        }
        public RelayCommand ToMenuFileCommand { get; set; }
        bool _IsStartTrans;
        public bool IsStartTrans
        {
            get { return _IsStartTrans; }
            set
            {
                _IsStartTrans = value;
                this.RaisePropertyChanged("IsStartTrans");
            }
        }
        bool _isCanceling;
        public bool IsCanceling
        {
            get { return _isCanceling; }
            set
            {
                _isCanceling = value;
                this.RaisePropertyChanged("IsCanceling");
            }
        }
        int _SplitCount;
        public int SplitCount
        {
            get { return _SplitCount; }
            set
            {
                _SplitCount = value;
                this.RaisePropertyChanged("SplitCount");
            }
        }
        bool _ShowSplitMessage;
        public bool ShowSplitMessage
        {
            get { return _ShowSplitMessage; }
            set
            {
                _ShowSplitMessage = value;
                this.RaisePropertyChanged("ShowSplitMessage");
            }
        }
        string _SplitMessage;
        public string SplitMessage
        {
            get { return _SplitMessage; }
            set
            {
                _SplitMessage = value;
                this.RaisePropertyChanged("SplitMessage");
            }
        }

        int _currentSplitIndex;
        public int CurrentSplitIndex
        {
            get { return _currentSplitIndex; }
            set
            {
                _currentSplitIndex = value;
                this.RaisePropertyChanged("CurrentSplitIndex");
            }
        }


        bool isFILPLeft;
        bool isFILPUp;
        bool isFILPRight;
        bool isFILPDown;
        /// <summary>
        /// Reassigned to a random value on every progress step.
        /// </summary>
        RotateDirection _RotateDirection;
        public bool IsFilpLeft
        {
            get { return this.isFILPLeft; }
            set
            {
                this.isFILPLeft = value;
                this.RaisePropertyChanged("IsFilpLeft");
            }
        }
        public bool IsFilpUp
        {
            get { return this.isFILPUp; }
            set
            {
                this.isFILPUp = value;
                this.RaisePropertyChanged("IsFilpUp");
            }
        }
        public bool IsFilpRight
        {
            get { return this.isFILPRight; }
            set
            {
                this.isFILPRight = value;
                this.RaisePropertyChanged("IsFilpRight");
            }
        }
        public bool IsFilPDown
        {
            get { return this.isFILPDown; }
            set
            {
                this.isFILPDown = value;

                this.RaisePropertyChanged("IsFilPDown");
            }
        }
        public RotateDirection RotateDirection
        {
            get { return this._RotateDirection; }
            set
            {
                this._RotateDirection = value;

                this.RaisePropertyChanged("RotateDirection");
            }
        }
        bool _isMin;
        public bool IsMin
        {
            get { return this._isMin; }
            set
            {
                this._isMin = value;

                this.RaisePropertyChanged("IsMin");
            }
        }
        bool _isHasFile;
        public bool IsHasFile
        {
            get
            {
                return this._isHasFile;
            }
            set
            {
                this._isHasFile = value;

                this.RaisePropertyChanged("IsHasFile");
            }
        }
        /// <summary>
        /// Percent of the split part currently being translated; ClientManager_Progress updates it
        /// only while SplitCount is above 1.
        /// </summary>
        double _SplitChildPercent;

        public double SplitChildPercent
        {
            get { return _SplitChildPercent; }
            set
            {
                _SplitChildPercent = value;
                this.RaisePropertyChanged("SplitChildPercent");
            }
        }

        /// <summary>
        /// Plain public fields copied into the request as isBilingual and isSrcBefore, so they must
        /// be set before HandleTransAction is called and raise no change notification.
        /// </summary>
        public bool IsDoubleLang;
        public bool IsBeforePagrah;
        string SourcePath;
        string TargetPath;
        public RelayCommand TTCommand { get; set; }

        /// <summary>
        /// Both sources are replaced at the start of every HandleTransAction; "CancelTranslate"
        /// cancels the first-pass and retry tokens together.
        /// </summary>
        CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
        CancellationTokenSource cancelTokenSourceAgain = new CancellationTokenSource();




        /// <summary>
        /// Random.Next(0, 4) yields 0 to 3, and Enum.Parse accepts that digit as a numeric string,
        /// giving the RotateDirection whose underlying value matches (2 gives the member with value
        /// 2).
        /// </summary>
        private RotateDirection RandomDirection()
        {
            var random = new Random();
            RotateDirection rootAngle = (RotateDirection)Enum.Parse(typeof(RotateDirection), random.Next(0, 4).ToString());
            return rootAngle;
        }
        /// <summary>
        /// Marks translation as running and rebuilds the percent model from the static
        /// CurrentPercent, so a view loaded mid-translation does not start from zero.
        /// </summary>
        public override void LoadedAction()
        {
            base.LoadedAction();
            this.IsStartTrans = true;
            this.PercentUIModel = new UIPercentModel() { Percent = CurrentPercent }; ;
        }
        public override void UnLoadedAction()
        {
            base.UnLoadedAction();
            this.IsStartTrans = false;
        }
        public async Task HandleTransAction(string sourcePath, string _targetPath, LanguageType sourceLang, LanguageType targetLang)
        {
            // New sources make sure a cancel left over from an earlier run does not stop this one
            // immediately.
            cancelTokenSource = new CancellationTokenSource();
            cancelTokenSourceAgain = new CancellationTokenSource();
            this.CurrentSplitIndex = 1;
            this.SourcePath = sourcePath;
            this.TargetPath = _targetPath;
            // Set on the wrong-language and timeout paths so the end of the method skips
            // TransComplete; after a confirmed retry, completion is done inside the confirm
            // callback.
            bool istransagagin = false;

            MessageBase.NotifyObject("UpdateTranslateStatus", true);




            // Reassigned on every run because HandleTransFailed sets the field to null.
            TranslateProgress = ClientManager_Progress;
            string dir = Path.GetDirectoryName(_targetPath);
            Log.Info($"ClientManager_Progress!->Start！");
            string targetPath = null;

            Action<int> callBack = null;
            Action<string> splitFileTranslated = null;
            // Receives the number of parts the file is split into. The banner appears only when
            // the user chose no split size and the count exceeds 1; for example a count of 3 with
            // SplitPages null shows it, while a count of 1 hides it and clears the text.
            callBack = (dob) =>
            {
                this.SplitCount = Int32.Parse(dob.ToString());
                Log.Info("splitCount->" + this.SplitCount);
                if (!CacheService.Current.SplitPages.HasValue && this.SplitCount > 1)
                {
                    Log.Info("ShowAutoSplitMessage->" + this.SplitCount);
                    this.ShowAutoSplitMessage();
                }
                else
                {
                    ShowSplitMessage = false;
                    SplitMessage = null;
                }
            };
            // Forwards the name of each finished part only when the file really was split.
            splitFileTranslated = (str) =>
            {
                if (SplitCount > 1)
                {
                    MessageBase.NotifyObject("ShowSplitTranslated", str);
                }
            };


            // Set by catchA for any exception so the final completion step is skipped.
            bool hasfailed = false;

            Action<Exception> catchA = new Action<Exception>((Exception e) =>
            {
                hasfailed = true;
                if (e is SourceLanguageIsWrongException exception)
                {

                    // The outcome now rests with the user's answer in the Confirm dialog below.
                    istransagagin = true;
                    bool isok = false;
                    Log.Info("exception.Detail.DetectedLanguageType.ToString()->" + exception.DetectedLanguageType.ToString());
                    // Matches the flag whose LangCode equals the enum name of the detected
                    // language, then reads the localized name from the LangUnit property
                    // "StringFlags_" plus the upper-cased code (code "en" reads StringFlags_EN).
                    // Every detectable language therefore needs both a flag and such a property.
                    // The Name written back is on the cached flag object itself.
                    var DetectedLang = CacheService.Current.AllFlags.FirstOrDefault(t => t.LangCode == exception.DetectedLanguageType.ToString());
                    Log.Info("DetectedLang.LangCode->" + DetectedLang.LangCode);
                    DetectedLang.Name = typeof(LangUnit).GetProperties().FirstOrDefault(T => T.Name == "StringFlags_" + DetectedLang.LangCode.ToUpper()).GetValue(LanguageManager.Lang).ToString();
                    // The first callback runs the retry; the second ends the translation only if
                    // the retry callback has not set isok first.
                    MessageBase.Confirm(LanguageManager.Lang.StringMsg_CheckTranslateLangResult + DetectedLang.Name + "\r\n" + LanguageManager.Lang.StringMsg_CheckTranslateLangNot, async () =>
                    {
                        Log.Info("TransAgain->" + DetectedLang.LangCode);

                        isok = true;
                        // TransAgain returns null when its own handler has already reset state, so
                        // completion is skipped then.
                        targetPath = await TransAgain();
                        if (targetPath != null)
                        {
                            TransComplete(targetPath);
                        }
                    }, () =>
                    {
                        if (!isok)
                        {
                            this.HandleTransFailed();
                        }
                    }, true);
                }
                else if (e is System.TimeoutException)
                {
                    // Timeout ends the translation and tells the user; istransagagin and hasfailed
                    // both keep the end of the method from completing.
                    Log.Info(DateTime.Now.ToString("HH:mm:ss fff ->") + e.Message);
                    istransagagin = true;
                    HandleTransFailed();
                    Log.Error(e.Message, e);
                    MessageBase.Info(LanguageManager.Lang.StringError_TranslateTimeOut);
                }
                else if (e is OperationCanceledException || e is TaskCanceledException)
                {
                    // Cancellation resets state without showing a message.
                    Log.Error(e.Message, e);
                    this.HandleTransFailed();
                }
                else
                {
                    // Any other exception resets state and is then rethrown from the handler.
                    this.HandleTransFailed();
                    throw e;
                }
            });

            // Anonymous object only groups the arguments for logging and the call. Detection is on
            // here and off in TransAgain, with everything else the same. The exact mode becomes
            // OptimizeQuality; every other mode becomes OptimizeSpeed.
            var request = new
            {
                messageId = Guid.NewGuid(),
                isDetectSrcLanguage = true,
                srcFullPath = sourcePath,
                tgtDir = dir,
                tgtFileTypeForPdfOrImage = CacheService.Current.TranslateSelectFileType,
                srcLanguageType = sourceLang,
                tgtLanguageType = targetLang,
                isBilingual = IsDoubleLang,
                isSrcBefore = IsBeforePagrah,
                isSaveDebugXlsx = CacheService.Current.IsDebug,
                translateMode = CacheService.Current.TranslateMode == Client.Service.StaticService.TranslateMode.exactmode ? Core.Model.TranslateMode.OptimizeQuality : Core.Model.TranslateMode.OptimizeSpeed,
                splitPages = CacheService.Current.SplitPages,
                token = cancelTokenSource.Token
            };
            // An anonymous type's ToString lists its property names and values, so the whole
            // request lands in the log.
            Log.Info("MergeTranslateFileAsync->" + request);
            targetPath = await AsyncExtessions.ExecuteRequestHandleAsync(this, ClientManager.MergeTranslateFileAsync(request.messageId, request.isDetectSrcLanguage, request.srcFullPath,
                     request.tgtDir, request.tgtFileTypeForPdfOrImage, request.srcLanguageType, request.tgtLanguageType, request.isBilingual, request.isSrcBefore, null, request.isSaveDebugXlsx, request.translateMode, request.splitPages,
                     null, this.TranslateProgress,
                    callBack, splitFileTranslated,
                     request.token), catchA, false, false);

            // Repeats the request with detection off and the second token source. It also writes
            // the captured targetPath and returns the path only if its handler did not run.
            async Task<string> TransAgain()
            {
                bool istransok = true;
                var requestAgain = new
                {
                    messageId = Guid.NewGuid(),
                    isDetectSrcLanguage = false,
                    srcFullPath = sourcePath,
                    tgtDir = dir,
                    tgtFileTypeForPdfOrImage = CacheService.Current.TranslateSelectFileType,
                    srcLanguageType = sourceLang,
                    tgtLanguageType = targetLang,
                    isBilingual = IsDoubleLang,
                    isSrcBefore = IsBeforePagrah,
                    isSaveDebugXlsx = CacheService.Current.IsDebug,
                    translateMode = CacheService.Current.TranslateMode == Client.Service.StaticService.TranslateMode.exactmode ? Core.Model.TranslateMode.OptimizeQuality : Core.Model.TranslateMode.OptimizeSpeed,
                    splitPages = CacheService.Current.SplitPages,
                    token = cancelTokenSourceAgain.Token
                };
                Log.Info("MergeTranslateFileAsync Again->" + requestAgain);
                targetPath = await AsyncExtessions.ExecuteRequestHandleAsync(this, ClientManager.MergeTranslateFileAsync(requestAgain.messageId, requestAgain.isDetectSrcLanguage, requestAgain.srcFullPath,
               requestAgain.tgtDir, requestAgain.tgtFileTypeForPdfOrImage, requestAgain.srcLanguageType, requestAgain.tgtLanguageType, requestAgain.isBilingual, requestAgain.isSrcBefore, null, requestAgain.isSaveDebugXlsx, requestAgain.translateMode, requestAgain.splitPages,
               null, TranslateProgress,
               callBack, splitFileTranslated,
               requestAgain.token), (e) =>
               {
                   // Unlike catchA there is no wrong-language branch here, so a second
                   // SourceLanguageIsWrongException reaches the rethrow branch.
                   istransok = false;
                   if (e is TimeoutException)
                   {

                       HandleTransFailed();
                       Log.Error(e.Message, e);
                       MessageBase.Info(LanguageManager.Lang.StringError_TranslateTimeOut);
                   }
                   else if (e is OperationCanceledException || e is TaskCanceledException)
                   {
                       Log.Error(e.Message, e);
                       HandleTransFailed();
                   }
                   else
                   {
                       HandleTransFailed();
                       throw e;
                   }
               }, false, false);
                return istransok ? targetPath : null;
            }


            // Only the plain path completes here; it also returns quietly if the first token was
            // cancelled or any handler ran.
            if (!istransagagin)
            {
                if (cancelTokenSource.Token.IsCancellationRequested || hasfailed)
                    return;
                TransComplete(targetPath);
            }
        }
        /// <summary>
        /// Builds the banner from three localized labels around the part count, for example "…3…",
        /// and hides it again after a delay of 10 passed to PrismAsyncHelper.DelayAction.
        /// </summary>
        public void ShowAutoSplitMessage()
        {
            SplitMessage = $"{LanguageManager.Lang.StringLabel_FileTooLarge}{LanguageManager.Lang.StringLabel_AutoSplit} {this.SplitCount} {LanguageManager.Lang.StringLabel_SplitToTranslate}";
            ShowSplitMessage = true;
            Common.Base.PrismAsyncHelper.DelayAction(new Action(() =>
            {
                ShowSplitMessage = false;
            }), 10);
        }

        /// <summary>
        /// Broadcasts the finished file to the other views, navigates to the file menu unless in
        /// corner mode, then resets split state and the shared percent for the next run.
        /// </summary>
        private void TransComplete(string targetPath)
        {
            string dstpath = targetPath;
            Log.Info("TranslateFileName->" + targetPath);

            // The extension is lower-cased so ".DOCX" maps like ".docx". An unknown extension
            // gives null, and ToString on an empty nullable yields an empty string for
            // "UpdateTranslatePercent".
            TransFileType? filetype = GetFileType(Path.GetExtension(dstpath).ToLower());
            MessageBase.NotifyObject("UpdateTranslateStatus", false);
            MessageBase.NotifyObject("UpdateTranslateFileType", filetype);
            MessageBase.NotifyObject("UpdateTranslatePercent", filetype.ToString());
            MessageBase.NotifyObject("UpdateTranslateFileName", dstpath);
            MessageBase.Notify("UpdateLeftWordsCount", "");
            MessageBase.Notify("UpdateFileLibs", "");
            MessageBase.Notify("ToMenuUI", "");
            // IsCorner is set only through the "UpdateIsCorner" message.
            if (!this.IsCorner)
            {
                this.ToMenuFileCommand.Execute(filetype);
            }
            MessageBase.Notify("PlaySound", "");
            CurrentPercent = "0";
            this.SplitCount = 0;
            this.SplitChildPercent = 0;
            // Clearing SplitPages makes the next run's callBack treat any split as automatic and
            // show the banner.
            CacheService.Current.SplitPages = null;
            this.IsCanceling = false;
        }

        /// <summary>
        /// Resets split state and leaves the progress screen; CurrentPercent is not reset here, so
        /// a later LoadedAction shows the last percent reached.
        /// </summary>
        private void HandleTransFailed()
        {
            //遇到错误，停止翻译
            CacheService.Current.SplitPages = null;
            this.SplitCount = 0;
            this.SplitChildPercent = 0;
            // HandleTransAction assigns this again before its next request.
            TranslateProgress = null;
            this.ToMenuCommand.Execute(null);
            MessageBase.NotifyObject("UpdateTranslateStatus", false);
            this.IsCanceling = false;
        }


        /// <summary>
        /// Progress handler passed to both requests, read from this field at call time.
        /// </summary>
        Action<StepInfo<CS_MergeTranslateStep>> TranslateProgress;
        /// <summary>
        /// Runs for each progress step: it picks a new random rotation, sets IsMin and, for a
        /// BeginTranslateNOSplit child, reads the grandchild as a CS_TranslateStep.
        /// </summary>
        private void ClientManager_Progress(StepInfo<CS_MergeTranslateStep> e)
        {
            Log.Info("ClientManager_Progress->" + e.ToString());
            RotateDirection = this.RandomDirection();
            IsMin = true;
            if (e.Child != null && e.Child.Name == CS_MergeTranslateStep.BeginTranslateNOSplit)
            {
                var childS = e.Child.Child.To<CS_TranslateStep>();
                // Index is zero-based and CurrentSplitIndex one-based, so Index 0 shows part 1.
                CurrentSplitIndex = childS.Index + 1;
                var childE = childS.Child.Name;
                if (this.SplitCount > 1)
                {
                    SplitChildPercent = e.Child.Child.Percent;
                }
            }
            else if (e.Child == null || e.Child.Name != CS_MergeTranslateStep.BeginTranslateNOSplit)
            {
                // Any step outside the split branch resets SplitCount to 0.
                this.SplitCount = 0;
            }

            // F0 rounds to a whole number, so 42.6 becomes "43"; the text goes to the view, the
            // static field and the "UpdateTranslatePercent" message.
            var percent = e.Percent.ToString("F0");
            PercentUIModel = new UIPercentModel() { Percent = percent };
            CurrentPercent = percent;
            MessageBase.NotifyObject("UpdateTranslatePercent", CurrentPercent.ToString());
            Log.Info("ClientManager_Progress!->" + (this.PercentUIModel as UIPercentModel).Percent.ToString());
        }
        /// <summary>
        /// Maps a lower-case extension with its dot to a TransFileType; any other value, including
        /// an empty string, gives null.
        /// </summary>
        private TransFileType? GetFileType(string fileType)
        {
            TransFileType? filetype = null;
            switch (fileType)
            {
                case ".doc":
                case ".docx":
                    filetype = TransFileType.Word;
                    break;
                case ".pdf":
                    filetype = TransFileType.Pdf;
                    break;
                case ".odt":
                    filetype = TransFileType.OpenDocument;
                    break;
                case ".xls":
                case ".xlsx":
                    filetype = TransFileType.Excel;
                    break;
                case ".ppt":
                case ".pptx":
                    filetype = TransFileType.Ppt;
                    break;
                case ".txt":
                    filetype = TransFileType.Txt;
                    break;
                default:
                    break;
            }

            return filetype;
        }


        bool IsCorner { get; set; }


        /// <summary>
        /// Registers three message handlers for this instance. "UpdateIsCorner" parses the
        /// argument's text with bool.Parse, so it must read True or False. "RestartToStopTranslate"
        /// ends the translation as a failure.
        /// </summary>
        public override void InitAggs()
        {
            base.InitAggs();

            MessageReceiver.MessageReceive(this, "UpdateIsCorner", Arg =>
            {
                this.IsCorner = bool.Parse(Arg.ToString());
            });


            MessageReceiver.MessageReceive(this, "RestartToStopTranslate", Arg =>
            {
                this.HandleTransFailed();
            });
            MessageReceiver.MessageReceive(this, "CancelTranslate", (arg) =>
            {
                Log.Info("CancelTranslate->cancelTokenSource.Cancel");
                // Cancels both sources because the retry uses its own token; IsCanceling stays
                // true until TransComplete or HandleTransFailed clears it.
                cancelTokenSource.Cancel();
                cancelTokenSourceAgain.Cancel();
                this.IsCanceling = true;
            });
        }
    }
}
