/*
 * Drives one update run for a host application. The constructor sets up logging and clears the
 * per-product update folder. Update checks the server, shows the download window and, from that
 * window's Loaded handler, downloads, stages the updater and launches it. HandleUpdate copies the
 * downloaded Update folder into a temp directory keyed by Tag, and ToUpdate starts the
 * product-specific updater executable from that same directory with positional quoted arguments,
 * so the two must run in that order and agree on Tag. A non-null test download path replaces both
 * the server check and the download with local code.
 */
using Lib.Log;
using Lib.Update.DataContract;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Lib.Update.Client;
using Update.Entry.Base;
using Client.Common.Base;

namespace Update.Entry
{
    public class UpdateEntry
    {
        /// <summary>
        /// 应用程序提供的每次更新参数。
        /// </summary>
        private UpdateParaModel UpdateParaModel { get; set; }

        /// <summary>
        /// 更新器提供的参数。
        /// </summary>
        private UpdateEntryParas UpdateEntryParas { get; set; }

        /// <summary>
        /// 【调试临时添加的存储更新路径地址】
        /// </summary>
        private string testDownPath;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateEntry(UpdateEntryParas _Par, string _testDownPath = null)
        {
            this.UpdateEntryParas = _Par;
            testDownPath = _testDownPath;
            // Created up front because in test mode this folder is handed to HandleUpdate as the
            // download root.
            if (testDownPath != null)
            {
                if (!Directory.Exists(testDownPath))
                {
                    Directory.CreateDirectory(testDownPath);
                }
            }

            //初始化日志
            Log.Init();
            // Logs go to LocalApplicationData\<Type>\Update\Log\, which lies inside TempFolder
            // below, so the deletion that follows also removes earlier logs.
            Log.NLogSavePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _Par.Type.ToString() + "\\Update\\Log\\");
            Log.ReConfig();
            // Copies the caller's connection values. TempFolder is derived from Type, so Type
            // SyteZa gives LocalApplicationData\SyteZa\Update, the folder ClientManager.Init
            // receives.
            this.UpdateParaModel = new UpdateParaModel()
            {
                Tag = _Par.Tag,
                Version = _Par.Version,
                Port = _Par.Port,
                Server = _Par.Server,
                TempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), _Par.Type.ToString() + "\\Update")
            };

            //删除临时文件夹
            if (Directory.Exists(this.UpdateParaModel.TempFolder))
            {
                Log.Info("Directory.Delete ->" + this.UpdateParaModel.TempFolder);
                try
                {
                    // The recursive delete gives each run an empty folder. If it fails, the user
                    // is shown a message and the process exits with -1.
                    Directory.Delete(this.UpdateParaModel.TempFolder, true);
                }
                catch (Exception ex)
                {
                    Log.Error("Directory.Delete ->" + this.UpdateParaModel.TempFolder, ex);
                    MessageBox.Show("Update Delete Error!");
                    Environment.Exit(-1);
                }
            }
        }

        /// <summary>
        /// 执行整体更新动作。
        /// </summary>
        public Task Update()
        {
            // Runs on a thread pool thread, so the window creation below has to be marshalled to
            // the UI dispatcher.
            return Task.Run(async () =>
            {
                try
                {
                    Log.Info(string.Format("CheckUpdate->{0},{1},{2},{3},{4}", UpdateParaModel.Server, UpdateParaModel.Port, UpdateParaModel.TempFolder, UpdateParaModel.Tag, testDownPath));
                    //初始化客户端
                    ClientManager.Init(UpdateParaModel.Server, UpdateParaModel.Port, UpdateParaModel.TempFolder, UpdateParaModel.Tag);
                    bool needUpdate = false;

                    //检测是否需要更新
                    if (testDownPath != null)
                    {
                        // In test mode CheckVersionAsync always yields true, so the download flow
                        // always runs.
                        needUpdate = await this.CheckVersionAsync();
                    }
                    else
                    {
                        // Otherwise the server decides from the current Version and Tag.
                        needUpdate = (await ClientManager.Proxy.CheckVersionAsync(UpdateParaModel.Version, UpdateParaModel.Tag)).NeedUpdate;
                    }

                    if (needUpdate)//检测结果是需要更新
                    {
                        this.UpdateEntryParas?.BeginUpdateAction.Invoke();
                        DownloadingViewModel dataContext = null;
                        DownLoading downLoading = null;
                        //获取进度
                        Action<double> processAction = (double percent) => { dataContext.DownLoadPercent = double.Parse(percent.ToString()); };
                        // Dispatcher.Invoke blocks this task until ShowDialog returns, which
                        // happens only when the window closes; the window's Closed handler then
                        // exits the process.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            dataContext = new DownloadingViewModel(this.UpdateEntryParas);
                            downLoading = new DownLoading()
                            {
                                DataContext = dataContext,
                                Title = UpdateLanguageManager.Lang.StringLabel_DownTitle + " - " + this.UpdateEntryParas.Type
                            };
                            downLoading.Loaded += async (sender, e) =>
                            {
                                // In test mode, DownFiles reports progress and returns the test
                                // path. Otherwise ClientManager downloads the files and returns
                                // the folder that holds them.
                                var path = testDownPath != null ? await dataContext.DownFiles(processAction, this.testDownPath) : await ClientManager.DownloadAsync(processAction);
                                // Awaited so that the updater executable is in the temp folder
                                // before ToUpdate launches it from there.
                                await HandleUpdate(new HandlePaths { TargetPath = path, UniquePath = this.UpdateEntryParas.Tag });
                                ToUpdate(path);
                            };
                            downLoading.Topmost = true;
                            downLoading.ShowDialog();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // Failures from client setup, the version check or the dispatcher call end up
                    // here, and the host receives the exception through ErrorAction.
                    Log.Error("Update Server Error！->" + UpdateParaModel.Server, ex);
                    this.UpdateEntryParas?.ErrorAction.Invoke(ex);
                }
            });
        }

        /// <summary>
        /// UniquePath names the folder under the system temp path; TargetPath is the download root
        /// whose Update subfolder gets staged.
        /// </summary>
        public class HandlePaths
        {
            public string UniquePath { get; set; }

            public string TargetPath { get; set; }
        }
        /// <summary>
        /// 公共代码处理
        /// </summary>
        /// <returns></returns>
        public Task HandleUpdate(HandlePaths HandlePaths)
        {
            return Task.Run(() =>
            {
                var TargetPath = HandlePaths.TargetPath;
                var UniquePath = HandlePaths.UniquePath;
                // For UniquePath abc this is <temp>\abc\TmpUpdate. ToUpdate builds the same path
                // from Tag, so callers pass Tag here.
                string tmp = System.IO.Path.Combine(Path.GetTempPath(), UniquePath + "\\TmpUpdate");
                if (Directory.Exists(tmp))
                {
                    try
                    {
                        // Cleared first so that files from a previous run cannot mix with this
                        // download.
                        Directory.Delete(tmp, true);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("Directory.Delete ->" + tmp, ex);
                        MessageBox.Show("Update Delete Error!");
                        Environment.Exit(-1);
                    }
                }
                Directory.CreateDirectory(tmp);
                try
                {
                    // Copies TargetPath\Update into the staging folder. Any failure shows a
                    // message box and ends the process with -1.
                    FileHelper.CopyDirectory(TargetPath + "\\Update", tmp, true);
                }
                catch (Exception ex)
                {
                    Log.Error("FileHelper.CopyDirectory ->" + TargetPath + "\\Update," + tmp, ex);
                    MessageBox.Show("Update Delete Error!");
                    Environment.Exit(-1);
                }
                return;
            });
        }

        /// <summary>
        /// 启动更新器的函数，主要包含的是启动文件合并器。
        /// </summary>
        /// <param name="downPath"></param>
        private void ToUpdate(string downPath)
        {
            Process process = new Process();
            var args = new
            {
                currentDir = System.Environment.CurrentDirectory,
                ServerIP = this.UpdateEntryParas.Server,
                DomainType = this.UpdateEntryParas.Tag,
                DomainPathUnique = this.UpdateEntryParas.Tag,
                TmpPath = "",
                Version = this.UpdateEntryParas.Version.ToString(),
                downPath = downPath,
                currentPId = Process.GetCurrentProcess().Id.ToString(),
                Tag = this.UpdateEntryParas.Tag
            };
            Log.Info("ToUpdate Arguments->" + args.ToString());
            // The list order fixes each value's index: 0 currentDir, 1 ServerIP, 2 DomainType, 3
            // DomainPathUnique, 4 TmpPath, 5 Version, 6 downPath, 7 currentPId, 8 Tag. The
            // type-specific filters below select entries by these indices.
            List<string> ArgList = new List<string>() { args.currentDir, args.ServerIP, args.DomainType, args.DomainPathUnique, args.TmpPath, args.Version, args.downPath, args.currentPId, args.Tag };
            string arguments = string.Empty;
            string fileName = string.Empty;
            switch (this.UpdateEntryParas.Type)
            {
                case UpdateType.TELBEZO:
                    // TELBEZO gets all nine values, each wrapped in double quotes so that paths
                    // with spaces stay one argument; TmpPath contributes an empty quoted pair.
                    arguments = string.Join(" ", ArgList.ToArray().Select(T => "\"" + T + "\""));
                    fileName += System.IO.Path.Combine(Path.GetTempPath(), args.DomainPathUnique + "\\TmpUpdate\\Update For TELBEZO.exe");
                    break;
                case UpdateType.DrariniaConverter:
                    // DrariniaConverter gets only indices 0, 6 and 7, for example "<currentDir>"
                    // "<downPath>" "<pid>".
                    arguments = string.Join(" ", ArgList.ToArray().Where((t, i) => i == 0 || i == 6 || i == 7).Select(T => "\"" + T + "\""));
                    fileName += System.IO.Path.Combine(Path.GetTempPath(), args.DomainPathUnique + "\\TmpUpdate\\Update For DrariniaConverter.exe");
                    break;
                case UpdateType.SyteZa:
                    // SyteZa gets the same three values plus Tag at index 8.
                    arguments = string.Join(" ", ArgList.ToArray().Where((t, i) => i == 0 || i == 6 || i == 7 || i == 8).Select(T => "\"" + T + "\""));
                    fileName += System.IO.Path.Combine(Path.GetTempPath(), args.DomainPathUnique + "\\TmpUpdate\\Update For SyteZa.exe");
                    break;
                // Any other type leaves fileName empty, so Process.Start throws and the catch
                // below exits the process.
                default:
                    break;
            }
            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = arguments;
            try
            {
                // Start does not wait for the updater; this method returns as soon as the updater
                // is launched.
                process.Start();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
                Environment.Exit(-1);
            }
        }

        #region Check code
        /// <summary>
        /// 检测是否需要更新
        /// </summary>
        /// <returns></returns>
        private Task<bool> CheckVersionAsync()
        {
            return Task.Run(() =>
            {
                // Always true; used only in test mode.
                return true;
            });
        }
        #endregion
    }
}
