/*
 * View model for a folder picker field: it holds the current FolderPath and reports each change
 * through ChangePathCommand, which the owner assigns. Picking opens a second instance of this same
 * view model in a dialog through CallSelectFolderWindowRequest and, on confirm, copies that
 * instance's path back. Other commands open the folder or reset it to the desktop.
 */
using Client.Common.ViewModel;
using Prism.Interactivity.InteractionRequest;
using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Client.Controls.ViewModel
{
    public class SelectFolderViewModel : ViewModelBase, IInteractionRequestAware
    {
        private ICallBackNotification _notification;
        private string _folderPath;

        public Action FinishInteraction { get; set; }

        public INotification Notification
        {
            get => _notification;
            set => SetProperty(ref _notification, value as ICallBackNotification);
        }

        public InteractionRequest<ICallBackNotification> CallSelectFolderWindowRequest { get; set; }

        public SelectFolderViewModel()
        {
            // The request is created before InitCommand, so the picking command has a request to
            // raise.
            CallSelectFolderWindowRequest = new InteractionRequest<ICallBackNotification>();
            InitCommand();
        }

        private void InitCommand()
        {
            // 打开文件选择器命令
            OpenSelectFolderWindowCommand = new RelayCommand(() =>
            {
                // The dialog works on a fresh SelectFolderViewModel, so the current path changes
                // only when the dialog is confirmed. A cancel leaves FolderPath as it was.
                CallSelectFolderWindowRequest.Raise(new CallBackNotification() { Title = "选择文件夹", Content = new SelectFolderViewModel() }, r =>
                {
                    if (r.Confirmed)
                    {
                        SelectFolderViewModel svm = r.Content as SelectFolderViewModel;
                        FolderPath = svm.FolderPath;
                        // ChangePathCommand may be unset; in that case the null-conditional skips
                        // the report.
                        ChangePathCommand?.Execute(FolderPath);
                    }
                });
            });

            // 打开当前选择的文件夹所在窗口
            OpenCurrentFolderCommand = new RelayCommand(obj =>
            {
                // Both branches start the same text, since the else branch runs only when the
                // argument's text equals FolderPath.
                if (obj.ToString() != this.FolderPath)
                {
                    Process.Start(obj.ToString());
                }
                else
                {
                    Process.Start(this.FolderPath);
                }
            });

            // 设置为默认文件夹（桌面）
            SetToDefaultFolderCommand = new RelayCommand(() =>
            {
                // Resets the path to the current user's desktop folder and reports it like a
                // picked folder.
                FolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                ChangePathCommand?.Execute(FolderPath);
            });
        }

        #region 属性设置
        /// <summary>
        /// 当前文件夹路径
        /// </summary>
        public string FolderPath
        {
            get => _folderPath;
            set
            {
                _folderPath = value;
                this.RaisePropertyChanged(nameof(FolderPath));
            }
        }

        /// <summary>
        /// 打开文件夹选择窗口命令
        /// </summary>
        public RelayCommand OpenSelectFolderWindowCommand { get; set; }

        /// <summary>
        /// 设置为默认文件夹（桌面）命令
        /// </summary>
        public RelayCommand SetToDefaultFolderCommand { get; set; }

        /// <summary>
        /// 打开当前文件夹位置命令
        /// </summary>
        public RelayCommand OpenCurrentFolderCommand { get; set; }

        /// <summary>
        /// 更改文件夹路径命令
        /// </summary>
        public ICommand ChangePathCommand { get; set; }
        #endregion
    }
}
