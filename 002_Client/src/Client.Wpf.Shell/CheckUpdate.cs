/*
 * A window that stays open until its owner sets CanClose to true; setting it closes the window at
 * once. When it closes with HasError false, it runs CloseAction. HandleUpdate runs on a worker
 * thread. It empties or creates a TmpUpdate folder under the system temp directory, then copies
 * the target's Update folder into it.
 */
using Client.Common.Base;
using Lib.Log;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Client.Wpf.Shell
{
    /// <summary>
    /// Interaction logic for CheckUpdate.xaml
    /// </summary>
    public partial class CheckUpdate : Window
    {
        private bool _canClose = false;
        public bool HasError { get; set; }
        /// <summary>
        /// Setting true assigns the field before calling Close, so the Closing handler already sees
        /// true and lets the close go ahead.
        /// </summary>
        public bool CanClose
        {
            get
            {
                return _canClose;
            }
            set
            {
                _canClose = value;
                if (value)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// 处理行为：
        /// 复制更新程序到临时目录
        /// </summary>
        public Task HandleUpdate(HandlePaths HandlePaths)
        {
            return Task.Run(() =>
            {
                var path = HandlePaths.TargetPath;
                var tmpPath = HandlePaths.UniquePath;

                // For example, UniquePath "abc" gives <temp>\abc\TmpUpdate, so each identifier
                // gets its own folder.
                string updatePath = Path.Combine(Path.GetTempPath(), tmpPath + "\\TmpUpdate");
                if (Directory.Exists(updatePath))
                {
                    // The recursive delete clears files from an earlier run so they do not mix
                    // with the fresh copy.
                    Directory.Delete(updatePath, true);
                }
                Directory.CreateDirectory(updatePath);

                //复制一份Update出来，用以更新更新程序。
                FileHelper.CopyDirectory(path + "\\Update", updatePath, true);
            });
        }

        /// <summary>
        /// 需要释放掉更新程序资源时触发的回调方法
        /// </summary>
        public Action CloseAction { get; set; }

        public CheckUpdate()
        {
            InitializeComponent();
            this.Closing += CheckUpdate_Closing;
        }

        private void CheckUpdate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling here means the close button alone never shuts the window; only setting
            // CanClose to true does.
            if (!CanClose)
            {
                e.Cancel = true;
            }
            else
            {
                // On error the window still closes, but CloseAction is skipped.
                if (!HasError)
                {
                    this.CloseAction?.Invoke();
                }
            }
        }

        public class HandlePaths
        {
            /// <summary>
            /// 唯一标识码，用于更新目录名称
            /// </summary>
            public string UniquePath { get; set; }

            /// <summary>
            /// 目标目录
            /// </summary>
            public string TargetPath { get; set; }
        }
    }
}
