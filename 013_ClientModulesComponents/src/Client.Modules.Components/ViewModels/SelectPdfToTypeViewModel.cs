/*
 * Backs the dialog where the user picks a target conversion type from four fixed choices and types
 * a split page count. The host assigns an ICallBackNotification through Notification before either
 * command runs. OK writes the choice into CallBackItems and sets Confirmed; Cancel clears both.
 * Each command then calls FinishInteraction so the popup can close and the host can read the
 * result.
 */
using Client.Basic;
using Client.Common.ViewModel;
using Client.Service.StaticService;
using Core.Model;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;

namespace Client.Modules.Components.ViewModels
{
    /// <summary>
    /// 特殊翻译（Shift+拖放）：PDF/图片的转换类型与拆分页数，确定后经CallBackItems交回：[类型]、页数
    /// </summary>
    public class SelectPdfToTypeViewModel : ViewModelBase, IInteractionRequestAware
    {
        /// <summary>
        /// Assigned by the host through Notification; both commands write into it, so it must be
        /// set before OK or Cancel runs.
        /// </summary>
        private ICallBackNotification _notification;
        private KeyValueModel<int, FileTypeV2Model> _SelectedFileType;
        private string _SplitCount;

        public SelectPdfToTypeViewModel()
        {
            // Each entry's Key is the enum cast to int; Auto comes first and becomes the default
            // selection below.
            FileTypes = new List<KeyValueModel<int, FileTypeV2Model>>
            {
                NewFileType(TgtFileTypeForPdfOrImage.Auto, LanguageManager.Lang.StringLabel_ConverterAuto),
                NewFileType(TgtFileTypeForPdfOrImage.Docx, LanguageManager.Lang.StringLabel_ConverterDocx),
                NewFileType(TgtFileTypeForPdfOrImage.Pptx, LanguageManager.Lang.StringLabel_ConverterPpt),
                NewFileType(TgtFileTypeForPdfOrImage.Xlsx, LanguageManager.Lang.StringLabel_ConverterXlsx)
            };
            SelectedFileType = FileTypes[0];
            // Prefills from the cached SplitPages; when that is null the box starts empty, which
            // OK reads as 0.
            SplitCount = CacheService.Current.SplitPages?.ToString() ?? "";

            OKCommand = new RelayCommand(() =>
            {
                // A failed parse leaves pages at 0, so empty or non-numeric text means no split;
                // e.g. " 12 " gives 12.
                int.TryParse(SplitCount?.Trim(), out int pages);
                var items = new List<object>();
                // The type is added only for PDF or image input, so the list is [type, pages]
                // there and only [pages] otherwise; readers must check the count.
                if (CacheService.Current.IsPDF || CacheService.Current.IsIMG)
                {
                    items.Add(SelectedFileType);
                }
                // Negative input is clamped, e.g. "-3" becomes 0.
                items.Add(Math.Max(pages, 0));
                _notification.CallBackItems = items;
                _notification.Confirmed = true;
                FinishInteraction?.Invoke();
            });
            CancelCommand = new RelayCommand(() =>
            {
                _notification.CallBackItems = null;
                _notification.Confirmed = false;
                FinishInteraction?.Invoke();
            });
        }

        /// <summary>
        /// Builds one choice whose Value carries the same enum as the Key together with its display
        /// label.
        /// </summary>
        private static KeyValueModel<int, FileTypeV2Model> NewFileType(TgtFileTypeForPdfOrImage type, string name)
        {
            return new KeyValueModel<int, FileTypeV2Model> { Key = (int)type, Value = new FileTypeV2Model { FileType = type, Name = name } };
        }

        public List<KeyValueModel<int, FileTypeV2Model>> FileTypes { get; }

        public KeyValueModel<int, FileTypeV2Model> SelectedFileType
        {
            get { return _SelectedFileType; }
            set { SetProperty(ref _SelectedFileType, value); }
        }

        /// <summary>
        /// 拆分页数（空或0为不拆分）
        /// </summary>
        public string SplitCount
        {
            get { return _SplitCount; }
            set { SetProperty(ref _SplitCount, value); }
        }

        public RelayCommand OKCommand { get; }

        public RelayCommand CancelCommand { get; }

        public Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get { return _notification; }
            // The cast throws InvalidCastException if the host passes an INotification that is not
            // an ICallBackNotification.
            set { SetProperty(ref _notification, (ICallBackNotification)value); }
        }
    }
}
