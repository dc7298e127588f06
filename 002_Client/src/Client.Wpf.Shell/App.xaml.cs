/*
 * Starts the WPF client. OnStartup takes the domain type from App.config or a default, reads
 * feature flags and command-line modes into CacheService.Current, and sets up logging. Run then
 * stops a second instance of the same domain type with a named mutex and picks a no-server,
 * update-then-connect or connect-only start before running the Bootstrapper. The server connection
 * runs on a thread-pool task and reports back through ClientServerAction as MessageBase
 * notifications. Unhandled dispatcher exceptions are logged, turned into localized messages by
 * matching the exception's short type name to LangUnit property names, and marked handled so the
 * app keeps running.
 */
using AutoMapper;
using Client.Basic;
using Client.Common.Base;
using Client.Service.StaticService;
using Lib.Log;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Client.Basic.Basic;
using Update.Entry;
using Core.Model;
using System.Threading.Tasks;
using Core.ClientService.Client;
using Client.Service.WcfService;
using Grpc.Core;

namespace Client.Wpf.Shell
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Starts as two null entries. GetSatrtArg overwrites it with the real arguments when there
        /// are any, and InitKeyVarsFirst puts in the preset pair when the debug shortcut flag is
        /// on.
        /// </summary>
        private string[] startArg = new string[2];

        /// <summary>
        /// Kept in a static field so the named mutex stays referenced for the life of the process;
        /// it is what makes a second launch of the same domain type detectable.
        /// </summary>
        static System.Threading.Mutex mutex;

        /// <summary>
        /// InitStartArgS replaces this with the domain type name, for example "LegalContract".
        /// Instances with different domain types therefore use different mutex names and do not
        /// block each other.
        /// </summary>
        private static string MutexName = "Normal";

        private static string ProjectName { get; set; }

        #region Debug

        /// <summary>
        /// When true, Run takes RunWithNoServer and skips both the server connection and the
        /// updater.
        /// </summary>
        private bool noServer;

        /// <summary>
        /// Derived from the "NeedUpdate" app setting. A missing key reads as false, so noUpdate
        /// becomes true and startup goes through RunWithoutUpdate.
        /// </summary>
        private bool noUpdate;

        private bool isDebugShortCut;

        #endregion

        #region Checks

        /// <summary>
        /// Controls whether Run calls CheckTwice to refuse a second instance.
        /// </summary>
        private bool isCheckTwice;

        /// <summary>
        /// Log初始化
        /// </summary>
        private bool isInitLog;

        #endregion

        /// <summary>
        /// Chooses where GetVersion gets the version string: the "Version" app setting when true,
        /// the executing assembly's version otherwise.
        /// </summary>
        private bool isConfigToVersion;

        /// <summary>
        /// Shared guard so the "logged in elsewhere" handling runs DisConnected once per event. It
        /// is set before DisConnected is called and cleared at the end of DisConnected's dispatcher
        /// callback.
        /// </summary>
        static bool AccountLoginedOnOtherPlace = false;

        /// <summary>
        /// Set by DisConnected and cleared on reconnect. While it is true, HandleException's
        /// default branch shows no fallback message for unrecognised exceptions.
        /// </summary>
        static bool isDisconnected = false;

        /// <summary>
        /// Callback that InitServer invokes from a thread-pool thread with the connection result.
        /// CheckClientServer must assign it before the connection task starts, or InitServer would
        /// call a null delegate.
        /// </summary>
        public Action<bool> ClientServerAction { get; set; }

        /// <summary>
        /// Must run before InitStartArg, because InitStartArg reads isDebugShortCut and startArg.
        /// The flags set here also steer Run and InitBegin.
        /// </summary>
        private void InitKeyVarsFirst()
        {
            isCheckTwice = true;
            isInitLog = true;
            //Debug启动快捷方式
            isDebugShortCut = false;
            isConfigToVersion = false;
            noServer = false;
            if (isDebugShortCut)
            {
                startArg = new string[] { "pa", "debug" };
            }
            //更新配置项
            noUpdate = !GetConfig<bool>("NeedUpdate");
        }

        /// <summary>
        /// The order matters. The domain type must be set before InitStartArgS derives MutexName
        /// from it. Logging must be configured in InitBegin before Run writes to the log.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            //基础变量
            InitDefineArg();

            //最先初始化的变量
            InitKeyVarsFirst();

            //启动参数
            InitStartArg(e);

            //普通变量和启动
            InitAndRun(e);
        }

        /// <summary>
        /// Sets the project name and region, then fills CacheService.Current.DomainType. The value
        /// comes from the app settings when "IsStartWithConfig" is true; otherwise InitDefine
        /// supplies it.
        /// </summary>
        private void InitDefineArg()
        {
            //国家信息
            ProjectName = Assembly.GetExecutingAssembly().GetName().Name;
            // The project name (the executing assembly's short name) is later used as the mutex
            // process-name filter, the Documents subfolder and the updater executable name.
            CacheService.Current.ProjectName = ProjectName;
            CountryBase.CountryRegion = CountryRegion.China;

            //是否从App.config读取
            var isStartWithConfig = GetConfig<bool>("IsStartWithConfig");
            if (!isStartWithConfig)
            {
                InitDefine();
            }
            else
            {
                InitDefineWithConfig();
            }
        }

        /// <summary>
        /// When real command-line arguments exist, they are used. With no arguments and the debug
        /// shortcut on, the preset startArg pair is used instead.
        /// </summary>
        private void InitStartArg(StartupEventArgs e)
        {
            GetSatrtArg(e);

            if (e.Args.Count() == 0 && isDebugShortCut)
            {
                InitStartArgS(startArg);
            }
            else
            {
                InitStartArgS(e.Args);
            }
        }

        /// <summary>
        /// InitBegin configures logging first so that everything Run does, including the
        /// duplicate-instance check, is logged to the configured path.
        /// </summary>
        private void InitAndRun(StartupEventArgs e)
        {
            InitBegin();

            Run(e);

            // Informational only. Under UAC a non-elevated process reports as non-administrator
            // even when the user belongs to the Administrators group.
            if (IsAdministrator())
                Log.Info("IsAdministrator");
            else
                Log.Info("Is Non-Administrator");
        }

        /// <summary>
        /// 基础变量
        /// </summary>
        private void InitDefineWithConfig()
        {
            // Both settings must be non-empty for a domain type to be assigned. If either is
            // missing, DomainType keeps whatever value CacheService.Current already held.
            var startCountryArg = GetConfig<string>("StartCountryArg");
            var startVersionArg = GetConfig<string>("StartVersionArg");

            if (!string.IsNullOrEmpty(startCountryArg) && !string.IsNullOrEmpty(startVersionArg))
            {
                //检测要使用的版本
                switch (startVersionArg)
                {
                    // Two-letter codes are matched case-sensitively. For example "pa" falls
                    // through to default and gives DomainType.Normal, while "PA" gives Patent.
                    case "LE":

                        CacheService.Current.DomainType = DomainType.LegalContract;

                        break;
                    case "UG":

                        CacheService.Current.DomainType = DomainType.Ug;

                        break;
                    case "BO":

                        CacheService.Current.DomainType = DomainType.Bo;

                        break;
                    case "FI":

                        CacheService.Current.DomainType = DomainType.Financial;

                        break;
                    case "IN":

                        CacheService.Current.DomainType = DomainType.InternationalProject;

                        break;
                    case "PA":

                        CacheService.Current.DomainType = DomainType.Patent;

                        break;
                    case "BI":

                        CacheService.Current.DomainType = DomainType.BiologicalMedicine;

                        break;

                    default:
                        CacheService.Current.DomainType = DomainType.Normal;
                        break;
                }
            }
        }

        /// <summary>
        /// The second assignment overwrites the first, so without config the domain type ends as
        /// LegalContract.
        /// </summary>
        private void InitDefine()
        {//设置默认
            CacheService.Current.DomainType = DomainType.Normal;
            CacheService.Current.DomainType = DomainType.LegalContract;

        }

        /// <summary>
        /// 启动参数变量初始化
        /// </summary>
        /// <param name="arg"></param>
        private static void InitStartArgS(string[] arg)
        {
            //选择启动模式
            if (arg.Count() == 1)
            {
                // Only argument counts of one or two are inspected; any other count leaves both
                // flags unset. The comparison lower-cases the argument first, so "DEBUG" also
                // matches.
                if (arg[0].ToLower() == "debug")
                {
                    CacheService.Current.IsDebug = true;
                }
                else if (arg[0].ToLower() == "pre")
                {
                    CacheService.Current.IsPreView = true;
                }
            }
            else if (arg.Count() == 2)
            {
                // Each of the two positions can set either flag. For the preset pair {"pa",
                // "debug"}, "pa" matches nothing and the second entry sets IsDebug.
                if (arg[0].ToLower() == "debug")
                {
                    CacheService.Current.IsDebug = true;
                }
                else if (arg[0].ToLower() == "pre")
                {
                    CacheService.Current.IsPreView = true;
                }

                if (arg[1].ToLower() == "pre")
                {
                    CacheService.Current.IsPreView = true;
                }
                else if (arg[1].ToLower() == "debug")
                {
                    CacheService.Current.IsDebug = true;
                }
            }

            // The "IsPreview" setting can switch preview on regardless of the arguments, but
            // nothing here switches it off.
            if (GetConfig<bool>("IsPreview"))
            {
                 CacheService.Current.IsPreView = true;
            }

            // Relies on DomainType already being set by InitDefineArg, which runs earlier in
            // OnStartup.
            MutexName = CacheService.Current.DomainType.ToString();

            // SepicalLang is read only when the flag is on, so with the flag off it keeps its
            // previous value.
            var isSepicalLang = GetConfig<bool>("EnableSepicalLang");
            CacheService.Current.IsSepicalLang = isSepicalLang;
            if (CacheService.Current.IsSepicalLang)
            {
                CacheService.Current.SepicalLang = GetConfig<string>("SepicalLang");
            }
        }

        /// <summary>
        /// CheckTwice runs first, so a duplicate instance exits before it starts an update, a
        /// server connection or any UI.
        /// </summary>
        private void Run(StartupEventArgs e)
        {
            //防止同时多次打开更新系统
            if (isCheckTwice)
            {
                CheckTwice();
            }

            if (noServer)
            {
                RunWithNoServer(e);
            }
            else
            {
                if (!noUpdate)
                {
                    Log.Info("RunWithUpdate!");
                    RunWithUpdate(e);
                }
                else
                {
                    Log.Info("RunWithoutUpdate!");
                    RunWithoutUpdate(e);
                }
            }

            //启动Prism
            Bootstrapper bootstrapper = new Bootstrapper();
            // This runs after the chosen start path has returned. On the update and connect paths,
            // the connection task and the update may still be running at this point.
            bootstrapper.Run();
            MessageBase.Notify("UpdateServerFinished");
        }

        #region 自动更新Helper相关

        /// <summary>
        /// Checks the current Windows identity against the built-in Administrators role; only used
        /// for the startup log line.
        /// </summary>
        public static bool IsAdministrator()
        {
            var current = WindowsIdentity.GetCurrent();
            var windowsPrincipal = new WindowsPrincipal(current);
            return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        #endregion

        #region 相关Helper

        /// <summary>
        /// Copies the real arguments into startArg when there are any. The "Debug！" box appears
        /// only when there are no arguments and the debug shortcut flag is on.
        /// </summary>
        private void GetSatrtArg(StartupEventArgs e)
        {
            if (e.Args.Count() != 0)
            {
                startArg = e.Args;
            }
            else if (isDebugShortCut)
            {
                MessageBox.Show("Debug！");
            }
        }

        #region 无Server

        /// <summary>
        /// Initialises the app, then starts the background server connection without checking for
        /// updates.
        /// </summary>
        private void RunWithoutUpdate(StartupEventArgs e)
        {
            //构造
            Init(e);

            CheckClientServer();
        }

        #endregion


        private string GetVersion()
        {

            string ver = null;
            if (isConfigToVersion)
            {
                ver = GetConfig<string>("Version");
            }
            else
            {
                ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            CacheService.Current.Version = ver;
            return ver;
        }

        /// <summary>
        /// Offline start: sets up STS storage for this version and domain, hooks the exception
        /// handlers, then clears the STS store when STSHelper reports that it needs clearing.
        /// </summary>
        private void RunWithNoServer(StartupEventArgs e)
        {
            var version = GetVersion();
            CacheService.Current.ViewProcess = CurrentViewProcess.Login;
            STSHelper.SetString(version, CacheService.Current.DomainType, CacheService.Current.DomainPathUnique);

            // These handlers are hooked before base.OnStartup here, whereas Init hooks them after
            // it.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

            InitLanguage();
            InitAutoMapper();

            base.OnStartup(e);

            CacheService.Current.IsNoServer = true;
            STSHelper.SetString(version, CacheService.Current.DomainType, CacheService.Current.DomainPathUnique);
            // When the store is cleared, SetVersionInfo is called right after, recording version
            // info through STSHelper once the store has been emptied.
            if (STSHelper.NeedClearSTSDB())
            {
                STSHelper.ClearSTSDB(CacheService.Current.DomainType.ToString());
                STSHelper.SetVersionInfo();
            }

            //启动Prism
            Bootstrapper bootstrapper = new Bootstrapper();
            bootstrapper.Run();
        }

        #endregion

        /// <summary>
        /// Builds the update view model and its callback, initialises the app, starts UpdateAction
        /// without waiting for it, and starts the server connection. The update and the connection
        /// therefore proceed at the same time.
        /// </summary>
        private void RunWithUpdate(StartupEventArgs e)
        {
            //更新相关
            var ExcutePath = Environment.CurrentDirectory;
            // The Version constructor throws if the string cannot be parsed, for example when the
            // "Version" setting is used and is missing.
            var Version = new Version(GetVersion());
            // For example, with DomainPathUnique "X" this is "%LOCALAPPDATA%\X\Update". Update
            // passes the same folder to the updater process.
            var tmpPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CacheService.Current.DomainPathUnique + "\\Update");

            UpdateViewModel update = new UpdateViewModel(new UpdateParaModel()
            {
                DomainType = CacheService.Current.DomainType.ToString(),
                ExcutePath = ExcutePath,
                TmpPath = tmpPath,
                Version = Version,
                UpdatePort = GetConfig<int>("UpdatePort"),
                UpdateServer = GetConfig<string>("ServerIP")
            });

            // When the update needs doing and there is no error, the download runs. On an error,
            // startup continues by notifying "UpdateServerFinished". When no update is needed and
            // there is no error, nothing happens.
            update.UpdateAction = new Action<bool, bool>((needUpdate, hasError) =>
            {
                // The async lambda is marshalled to the UI thread, but Invoke does not wait for
                // the awaited CheckUpdate to finish.
                Application.Current.Dispatcher.Invoke(async () =>
                {
                    if (needUpdate && !hasError)
                    {
                        Log.Info("Update", "Need Update!-> Start!");
                        MessageBase.Notify("Updating");
                        await CheckUpdate(Version, tmpPath, update);
                    }
                    else if (hasError)
                    {
                        Log.Info("Update", LanguageManager.Lang.StringError_UpdateError);
                        MessageBase.Notify("UpdateServerFinished");//继续启动就诊系统
                    }
                });
            });
            Init(e);
            UpdateAction();

            Log.Info("UpdateAction()!");

            CheckClientServer();
        }

        /// <summary>
        /// async void, so the caller continues at the first await. An exception from entry.Update
        /// is raised on the dispatcher context and reaches Current_DispatcherUnhandledException.
        /// </summary>
        public async void UpdateAction()
        {

            // Uses the executing assembly version, not GetVersion, so the "Version" setting has no
            // effect on this update check.
            var _updateViewModel = new { ServerIP = GetConfig<string>("ServerIP"), UpdatePort = GetConfig<int>("UpdatePort"), Version = Assembly.GetExecutingAssembly().GetName().Version, UpdateType = UpdateType.TELBEZO, Tag = CacheService.Current.DomainType.ToString() };
            var para = new UpdateEntryParas
            {
                Port = _updateViewModel.UpdatePort,
                Server = _updateViewModel.ServerIP,
                Version = _updateViewModel.Version,
                Tag = _updateViewModel.Tag,
                Type = _updateViewModel.UpdateType
            };

            // The update library may call back from a worker thread. Both callbacks therefore
            // marshal to the UI thread before notifying the views.
            para.ErrorAction = new Action<Exception>((ex) =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    Log.Info("Update", LanguageManager.Lang.StringError_UpdateError);
                    MessageBase.Notify("UpdateServerFinished");//继续启动就诊系统
                })
                );
            });

            para.BeginUpdateAction = new Action(() =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    Log.Info("Update", "Need Update!-> Start!");
                    MessageBase.Notify("Updating");
                })
               );
            });

            var entry = new UpdateEntry(para);
            await entry.Update();
        }

        /// <summary>
        /// Creates the progress window on the UI thread, downloads the package while updating
        /// DownLoadPercent, lets the window process the download, then launches the external
        /// updater. Any failure ends the process with exit code -1.
        /// </summary>
        private async Task CheckUpdate(Version Version, string tmpPath, UpdateViewModel dataContext)
        {
            CheckUpdate CheckUpdate = null;
            // The window must be created on the dispatcher thread. Invoke is synchronous, so
            // CheckUpdate is assigned before the try block uses it.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CheckUpdate = new CheckUpdate()
                {
                    DataContext = dataContext
                };
            }));

            try
            {
                string ExcutePath = Environment.CurrentDirectory;
                string _domainType = CacheService.Current.DomainType.ToString();
                string uniquePath = CacheService.Current.DomainPathUnique.ToString();

                CheckUpdate.Show();
                Action<double> action = (percent) =>
                {
                    dataContext.DownLoadPercent = double.Parse(percent.ToString());
                };
                string downPath = await Lib.Update.Client.ClientManager.DownloadAsync(action);

                // Assigned before HandleUpdate, then invoked directly once HandleUpdate completes.
                // The window can therefore also trigger the same close-and-update step.
                CheckUpdate.CloseAction = (() =>
                {
                    Update(downPath);
                });

                await CheckUpdate.HandleUpdate(new CheckUpdate.HandlePaths() { TargetPath = downPath, UniquePath = uniquePath });
                CheckUpdate.CloseAction();
            }
            catch (Exception ex)
            {
                Log.Error("Update Error", ex);
                // HasError and CanClose let the progress window show the failure and be closed
                // before the process exits.
                CheckUpdate.HasError = true;
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CheckUpdate.CanClose = true;
                    MessageBase.Info(LanguageManager.Lang.StringError_UpdateFailed);
                })
       );
                // Exits after the failure message has been raised, so a broken update never
                // continues into normal startup.
                Environment.Exit(-1);
            }
        }

        #region 日志、额度

        /// <summary>
        /// The Documents\ProjectName folder is created if missing. Logs go under
        /// LocalApplicationData\DomainPathUnique\Log\, so DomainType and DomainPathUnique must
        /// already be set.
        /// </summary>
        private void InitBegin()
        {
            if (isInitLog)
            {
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ProjectName)))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ProjectName));
                }

                Log.Init();

                // The path is assigned between Log.Init and Log.ReConfig, so the reconfiguration
                // runs with this folder.
                Log.NLogSavePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CacheService.Current.DomainPathUnique + "\\Log\\");
                Log.ReConfig();

                Log.Info("LogSavePath->" + Log.NLogSavePath);


            }

            Log.Info($"GetDefines : CountryRegion->{CountryBase.CountryRegion},DomainType->{CacheService.Current.DomainType}");


        }

        #endregion

        #region ConfigOption

        /// <summary>
        /// Reads an appSettings value and converts it by target type: bool and int are parsed,
        /// CountryRegion goes through Enum.Parse, and anything else is cast directly, which only
        /// works for string. A missing key returns default(T), that is false, 0 or null. A
        /// malformed value such as "yes" for a bool throws FormatException.
        /// </summary>
        private static T GetConfig<T>(string name)
        {
            var val = ConfigurationManager.AppSettings[name];
            if (val != null)
            {
                if (typeof(T) == typeof(bool))
                {
                    return (T)(dynamic)bool.Parse(val);
                }
                else if (typeof(T) == typeof(int))
                {
                    return (T)(dynamic)int.Parse(val);
                }
                else if (typeof(T) == typeof(CountryRegion))
                {
                    return (T)(dynamic)Enum.Parse(typeof(CountryRegion), val);
                }
                else
                {
                    return (T)(dynamic)val;
                }
            }
            return default(T);
        }

        #endregion

        #region 更新程序替换

        /// <summary>
        /// Starts the updater executable from the temp folder and does not wait for it. Its eight
        /// quoted arguments are: working directory, server IP, domain type, unique path, update
        /// folder, assembly version, downloaded package path and this process's ID.
        /// </summary>
        private static void Update(string downPath)
        {
            Process proc = new Process();
            proc.StartInfo.FileName = Path.Combine(System.IO.Path.GetTempPath(), CacheService.Current.DomainPathUnique.ToString() + "\\TmpUpdate\\Update For " + ProjectName + ".exe");
            var ExcutePath = Environment.CurrentDirectory;
            var currentProcess = Process.GetCurrentProcess().Id;
            proc.StartInfo.Arguments = string.Format(" \"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\" \"{6}\" \"{7}\"",
                ExcutePath,
                ConfigurationManager.AppSettings["ServerIP"],
                CacheService.Current.DomainType.ToString(),
                CacheService.Current.DomainPathUnique.ToString(),
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CacheService.Current.DomainPathUnique + "\\Update"),
                Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                downPath,
                currentProcess);

            proc.Start();
        }

        #endregion

        /// <summary>
        /// 有Server初始化基础项目
        /// </summary>
        /// <param name="e"></param>
        private void Init(StartupEventArgs e)
        {
            // Shared by both server paths: it sets the version and login view state, hooks the
            // exception handlers, sets up mapping and stores the STS string.
            var version = GetVersion();

            Log.Info(version);
            CacheService.Current.ViewProcess = CurrentViewProcess.Login;
            // Unlike RunWithNoServer, base.OnStartup runs here before the exception handlers are
            // attached.
            base.OnStartup(e);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

            InitLanguage();
            InitAutoMapper();

            Log.Info("Has Server Start!");
            STSHelper.SetString(version, CacheService.Current.DomainType, CacheService.Current.DomainPathUnique);
        }

        /// <summary>
        /// Sets the result callback first, then starts the connection task. A failure only
        /// activates the main window and logs; a success notifies "ClientServerFinished" on the UI
        /// thread.
        /// </summary>
        private void CheckClientServer()
        {
            ClientServerAction = new Action<bool>((obj) =>
            {
                if (!bool.Parse(obj.ToString()))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                     {
                         Application.Current.MainWindow.Activate();
                         Log.Info("CheckClientServer->" + LanguageManager.Lang.StringError_ServerConnectedFailed);
                     })
                    );
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBase.Notify("ClientServerFinished");
                    })
                   );
                }
            });

            // The task is not awaited, so startup continues while the connection is attempted on
            // the thread pool.
            var isok = InitClientServer();
        }

        /// <summary>
        /// Task.Run with an async delegate returns the unwrapped Task&lt;bool&gt; of InitServer.
        /// The work runs off the UI thread, which is why the callbacks use Dispatcher.Invoke.
        /// </summary>
        private Task<bool> InitClientServer()
        {
            return Task.Run<bool>(() =>
            {
                return InitServer();
            });
        }

        /// <summary>
        /// Records this PID with the local service, then tries to create and own the mutex named
        /// after the domain type. If the mutex already exists, another instance of the same domain
        /// type is running; the matching processes are logged and HandleTwice ends this one.
        /// </summary>
        private static void CheckTwice()
        {


            var LocalClient = new LocalClientService();

            //向本地Service记录PID
            LocalClient.SaveProcessInfo();
            Log.Info("******************************************");
            Log.Info("CheckTwice Start！Current Process ID->" + Process.GetCurrentProcess().Id);

            bool createdNew;
            //true 只允许一个实例运行
            mutex = new System.Threading.Mutex(true, MutexName, out createdNew);
            // The process count is only logged. The decision comes from createdNew, not from this
            // count.
            var countp = Process.GetProcesses().Count(T => T.ProcessName == ProjectName);
            Log.Info("CheckTwice Count->！" + countp);
            if (!createdNew)
            {

                Log.Info("CheckTwice Exists！");
                var processes = Process.GetProcessesByName(ProjectName);

                Log.Info("CheckTwice Exists！Count->" + processes.Length);
                string procsIDS = string.Join(",", processes.Select(T => T.Id.ToString()));
                Log.Info("CheckTwice Exists！IDS->" + procsIDS);


                Log.Info("CheckTwice Exit Current Process ID->" + Process.GetCurrentProcess().Id);
                Log.Info("******************************************");

                HandleTwice(LocalClient);

            }
            Log.Info("CheckTwice OK!");
            Log.Info("******************************************");

        }

        /// <summary>
        /// Shows a single-button notice that includes the mutex name. Pressing OK exits with the
        /// current Environment.ExitCode.
        /// </summary>
        private static void HandleTwice(LocalClientService LocalClient)
        {
            var msg = LanguageManager.Lang.StringMsg_Tip;
            var result = MessageBox.Show($"{LanguageManager.Lang.StringError_TELBEZOHasRun}" + $" (Version - {MutexName})", msg, MessageBoxButton.OK);
            if (result == MessageBoxResult.OK)
            {
                Environment.Exit(Environment.ExitCode);
            }
        }

        /// <summary>
        /// 初始化Server
        /// </summary>
        /// <returns></returns>
        private async Task<bool> InitServer()
        {
            // A missing or empty "ServerIP" shows "ConfigError!" and ends the process with -1
            // before any connection attempt. A missing "ClientManagerPort" reads as port 0.
            var server = GetConfig<string>("ServerIP");
            if (string.IsNullOrEmpty(server))
            {
                MessageBox.Show("ConfigError!");
                Environment.Exit(-1);
            }
            int port = GetConfig<int>("ClientManagerPort");
            Log.Info($"Connect to Server {server},{port},({Path.Combine(System.IO.Path.GetTempPath(), ProjectName)}) Start!");
            try
            {
                // The client cache folder is %TEMP%\ProjectName, the same path written in the log
                // line above.
                ClientManager.Init(server, port, Path.Combine(System.IO.Path.GetTempPath(), ProjectName));

                Log.Info("Connect to Server " + server + " 1 -> " + DateTime.Now.ToString("HH:mm:ss.ffff") + "!");
                await ClientManager.ConnectAsync();
                Log.Info("Connect to Server " + server + " 2 -> " + DateTime.Now.ToString("HH:mm:ss.ffff") + "!");
                // The handlers are subscribed only after ConnectAsync succeeds. If the first
                // connection fails, no disconnect, reconnect or login-elsewhere events are
                // handled.
                ClientManager.AccountLoginedOnOtherPlace += ClientManager_AccountLoginedOnOtherPlace;
                ClientManager.DisConnected += ClientManager_DisConnected;
                ClientManager.Connected += ClientManager_Connected;
                Log.Info("Connect to Server " + server + " Ok!");

            }
            catch (Exception ex)
            {
                // Any failure from Init or ConnectAsync is logged and reported through
                // ClientServerAction(false) instead of being rethrown.
                Log.Error("InitServer Error!->" + server, ex);
                ClientServerAction(false);
                return false;
            }

            ClientServerAction(true);
            return true;
        }

        /// <summary>
        /// The static flag makes repeated notifications call DisConnected once, until DisConnected
        /// resets the flag.
        /// </summary>
        private void ClientManager_AccountLoginedOnOtherPlace(object sender, EventArgs e)
        {
            if (!AccountLoginedOnOtherPlace)
            {
                AccountLoginedOnOtherPlace = true;
                DisConnected();
            }
        }

        /// <summary>
        /// Clears the disconnect state so that HandleException shows fallback messages again, and
        /// tells the views the network is back.
        /// </summary>
        private void ClientManager_Connected(object sender, EventArgs e)
        {
            isDisconnected = false;
            Log.Info("ClientManager_Connected !!!!");
            MessageBase.NotifyObject("NetDisConnected", false);
        }

        /// <summary>
        /// While a login-elsewhere event is being handled, the generic network-lost notice is
        /// suppressed, because DisConnected shows its own dialog.
        /// </summary>
        private void ClientManager_DisConnected(object sender, EventArgs e)
        {
            Log.Info("ClientManager_DisConnected->AccountLoginedOnOtherPlace:" + AccountLoginedOnOtherPlace);
            if (!AccountLoginedOnOtherPlace)
            {
                MessageBase.NotifyObject("NetDisConnected", true);
            }
        }

        /// <summary>
        /// Runs the UI part on the dispatcher. In the floating window it offers restart or
        /// logout/quit; on the login view it shows a communication error. Either way it clears the
        /// login-elsewhere flag and returns the view state to Login.
        /// </summary>
        private static void DisConnected()
        {
            isDisconnected = true;
            Log.Info("ClientManager_DisConnected" );
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (CacheService.Current.ViewProcess == CurrentViewProcess.FloatWindow)
                {
                    // Both the confirm action and the final callback notify "Restart". The tuple
                    // adds a second button that notifies "DisposeNotify", labelled with the logout
                    // and quit texts.
                    MessageBase.ConfirmCustom(LanguageManager.Lang.StringError_AccountLoginedOnOtherPlace ?? "", () =>
                    {
                        MessageBase.Notify("Restart");
                    }, new ValueTuple<bool, Action, string, string>(true, () =>
                    {
                        MessageBase.Notify("DisposeNotify");
                    }, LanguageManager.Lang.StringMenu_Logout, LanguageManager.Lang.StringMsg_Quit), false, new Action(() =>
                    {
                        MessageBase.Notify("Restart");
                    }));
                }
                else if (CacheService.Current.ViewProcess == CurrentViewProcess.Login)
                {
                    MessageBase.Info(LanguageManager.Lang.StringError_CommunicationException);
                }
                AccountLoginedOnOtherPlace = false;
                CacheService.Current.ViewProcess = CurrentViewProcess.Login;
            }));

        }



        /// <summary>
        /// Registers a single map, MapperModel1 to MapperModel2, through AutoMapper's static
        /// configuration.
        /// </summary>
        private void InitAutoMapper()
        {
            Mapper.Initialize(ctx => ctx.CreateMap<MapperModel1, MapperModel2>());
        }

        private static void InitLanguage()
        {
        }



        /// <summary>
        /// Marking the exception handled keeps the dispatcher running, so every UI-thread exception
        /// ends in a message rather than a crash.
        /// </summary>
        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            HandleException(e);
            e.Handled = true;
        }

        internal static void ShowMessage(string message)
        {
            MessageBase.Info(message);
        }

        /// <summary>
        /// Logs first, then picks a reaction by the exception's runtime type. Specific types are
        /// matched in the switch cases; anything else goes through the default chain.
        /// </summary>
        private static async void HandleException(DispatcherUnhandledExceptionEventArgs e)
        {
            bool isfromDis = false;

            #region Log
            LogError(e);
            #endregion

            #region 处理异常
            // Type patterns are tested top to bottom, so STSDBMessageException is handled before
            // the more general STSDBException case.
            switch (e.Exception)
            {
                #region 特殊异常处理
                //特殊异常处理
                case LanguageException languageException:


                    break;
                case UserLoginedOnOtherPlaceException userLoginedOnOtherPlaceException:

                    if (!AccountLoginedOnOtherPlace)
                    {
                        AccountLoginedOnOtherPlace = true;
                        DisConnected();
                    }

                    break;
                case DongleIsNotFoundException dongleIsNotFoundException:
                case DonglePasswordIsWrongException donglePasswordIsWrongException:
                case DongleEncryptException dongleEncryptException:
                case DongleValidateException dongleValidateException:

                    HandleExceptionString(e);

                    break;
                case DongleValidateAndMachineCodeOverLimitException dongleValidateAndMachineCodeOverLimitException:
                    ShowMessage(LanguageManager.Lang.StringMsg_DongleValidateException + "\r\n" + LanguageManager.Lang.StringError_MachineCodeOverLimitException);
                    break;
                case STSDBMessageException stsdb:
                    ShowMessage(((e.Exception as STSDBMessageException).Message));
                    break;
                case STSDBException stsdbException:
                    // An STS store failure clears the store for the current unique path and shows
                    // no message.
                    STSHelper.ClearSTSDB(CacheService.Current.DomainPathUnique);
                    break;
                case WordsIsNotEnoughException wordsIsNotEnoughException:
                    Log.Info("CheckWords->" + wordsIsNotEnoughException.CheckWords);
                    Log.Info("RemainWords->" + wordsIsNotEnoughException.RemainWords);
                    // The shortfall shown is CheckWords minus RemainWords. For example, checking
                    // 1200 words with 1000 remaining shows 200.
                    ShowMessage($"{LanguageManager.Lang.StringError_WordsIsNotEnoughException}({LanguageManager.Lang.StringLabel_CheckWords}{wordsIsNotEnoughException.CheckWords - wordsIsNotEnoughException.RemainWords})");
                    break;
                case EndpointNotFoundException e5:
                    ShowMessage(LanguageManager.Lang.StringError_ServerConnectedFailed + "\r\n \r\n " + e.Exception.Message);
                    break;
                // DueDate is nullable. With a value, the date is formatted as yyyy-MM-dd; without
                // one, empty parentheses are appended.
                case DueDateIsExpiredException duedataIsExpired:
                    if (duedataIsExpired.DueDate != null)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_DueDateIsExpiredException + duedataIsExpired.DueDate.Value.ToString("yyyy-MM-dd") + LanguageManager.Lang.StringLabel_Due + "。");
                    }
                    else
                    {
                        ShowMessage(LanguageManager.Lang.StringError_DueDateIsExpiredException + "()");
                    }
                    break;
                case UserNotLoginedException exception:
                    ShowMessage(LanguageManager.Lang.StringError_UserNotLoginedException);

                    if (!AccountLoginedOnOtherPlace)
                    {
                        AccountLoginedOnOtherPlace = true;
                        DisConnected();
                    }
                    break;
                case ObjectDisposedException objex:
                case ProtocolException pex:
                    // HandleSepicalException contains no await, so it completes synchronously and
                    // e.Handled is set only after its dialog closes.
                    await HandleSepicalException();
                    break;
                case CommunicationObjectFaultedException communicationObjectFaultedException:
                    /*******ThreadA引发错误为 case 5 ,异常先在Service端处理后传回Client--基础Session、
                     * client端其他线程再引发为ThreadB,由于未做处理，ExceptionType为CommunicationObjectFaultedException----在第二次地登录的场景下未捕获（由于业务逻辑，已经使第二次登录通过，）
                   *         --------// 等到ThreadB处理完成后又引发ThreadA （回显异常）的错误，从而崩溃-------
                     * Service端处理Session操作原则：异常之后所有操作取消
                     * 另外解决方法如果因为Session不存在关闭的话-只关闭进程不推出然后再重新启动解决/已解决*******/
                    MessageBase.Confirm(LanguageManager.Lang.StringMsg_ConfirmExitTELBEZO, () =>
                    {
                        Log.Error("ExceptionType->" + e.Exception.GetType().ToString(), e.Exception);
                        Environment.Exit(-1);
                    }, () =>
                    {
                        Log.Error("ExceptionType->" + e.Exception.GetType().ToString(), e.Exception);
                        isfromDis = true;
                    }, true);
                    break;
                case System.ServiceModel.FaultException fex:
                    // For FaultException<T> the full type name includes the detail type, for
                    // example "System.ServiceModel.FaultException`1[[Ns.SomeFault, Asm, ...]]".
                    // IsServerException cuts it to "SomeFault", so the lookup is by the fault
                    // detail's short name.
                    if (fex.GetType().IsGenericType)
                    {
                        if (fex.GetType().GetGenericTypeDefinition() == typeof(System.ServiceModel.FaultException<>))
                        {
                            var LangProp = typeof(LangUnit).GetProperties().FirstOrDefault(T => IsServerException(T, e.Exception.GetType().FullName));
                            if (LangProp != null)
                            {
                                var text = LangProp.GetValue(LanguageManager.Lang);
                                ShowMessage(text.ToString());
                            }
                            else
                            {
                                ShowMessage(e.Exception.Message);
                            }
                        }
                        else
                        {
                            ShowMessage(e.Exception.Message);
                        }
                    }
                    else
                    {
                        HandleExceptionString(e);
                    }
                    break;
                #endregion

                default:
                    #region 万国异常处理
                    // The chain is checked in order, so a CommunicationException subtype that
                    // reaches this branch always gets the generic communication message.
                    if (e.Exception is CommunicationException)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_CommunicationException);
                    }
                    else if (e.Exception is TimeoutException)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_WcfTimeOut);
                    }
                    else if (e.Exception is RpcException)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_CommunicationException);
                    }
                    else if (e.Exception is SessionDoNotExistException)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_SessionDoNotExistException);
                    }
                    else if (e.Exception is MachineCodeOverLimitException)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_MachineCodeOverLimitException);
                    }
                    else if (e.Exception is DataCenterRequestException)
                    {
                        ShowMessage(LanguageManager.Lang.StringError_FaultException);
                    }
                    else if (!isDisconnected)
                    {
                        //特殊异常处理
                        var LangProp = typeof(LangUnit).GetProperties().FirstOrDefault(T => IsServerException(T, e.Exception.GetType().FullName));
                        if (LangProp != null)
                        {
                            var text = LangProp.GetValue(LanguageManager.Lang);
                            ShowMessage(text.ToString());
                        }
                        else
                        {
                            ShowMessage(e.Exception.Message);
                        }
                    }
                    #endregion
                    break;
            }
            #endregion
        }

        /// <summary>
        /// 处理任何异常消息
        /// </summary>
        /// <param name="e"></param>
        private static void HandleExceptionString(DispatcherUnhandledExceptionEventArgs e)
        {
            // Finds a LangUnit property whose name after the first underscore equals the
            // exception's short type name, and shows that localized text. Otherwise it shows the
            // exception's own message.
            var mesg = typeof(LangUnit).GetProperties().FirstOrDefault(T => IsServerException(T, e.Exception.GetType().FullName));
            if (mesg != null)
            {
                var text = mesg.GetValue(LanguageManager.Lang);
                MessageBase.Info(text.ToString());
            }
            else
            {
                MessageBase.Info(e.Exception.Message);
            }
        }

        /// <summary>
        /// 记录异常
        /// </summary>
        /// <param name="e"></param>
        private static void LogError(DispatcherUnhandledExceptionEventArgs e)
        {
            // WPF normally supplies an exception here, but a null one is still logged instead of
            // throwing.
            if (e.Exception != null)
            {
                Log.Error("Current_DispatcherUnhandledException-> " + e.Exception.GetType().ToString(), e.Exception);
            }
            else
            {
                Log.Error("Current_DispatcherUnhandledException -> null");
            }
        }

        /// <summary>
        /// 判断是否异常为Server发送的异常类型
        /// </summary>
        /// <param name="T"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool IsServerException(PropertyInfo T, string name)
        {
            // Compares the short type name with the property name after its first underscore.
            // "StringError_SessionDoNotExistException" gives "SessionDoNotExistException", which
            // matches "Ns.SessionDoNotExistException". A name without an underscore is compared
            // whole, because IndexOf returns -1. Any error is logged and treated as no match.
            try
            {
                name = name.Split(',')[0].Split('.').Last();
                var meg = T.Name.Substring(T.Name.IndexOf("_") + 1, T.Name.Length - T.Name.IndexOf("_") - 1);
                if (meg == name)
                {
                    return true;
                }
                else { return false; }
            }
            catch (Exception e1)
            {
                Log.Error(e1.Message, e1);
                return false;
            }

        }

        /// <summary>
        /// Brings the main window forward and shows a modal server-error box. On the login view it
        /// also notifies "ToFailedLogin" so the login can be reset.
        /// </summary>
        private static async Task HandleSepicalException()
        {
            Application.Current.MainWindow.Activate();
            //服务器异常
            MessageBox.Show(LanguageManager.Lang.StringError_FaultException);
            if (CacheService.Current.ViewProcess == CurrentViewProcess.Login)
            {
                MessageBase.Notify("ToFailedLogin");
            }
        }

        /// <summary>
        /// Covers exceptions outside the dispatcher. This event cannot mark the exception handled,
        /// so it only logs and shows a fault message; a non-Exception object is reported with a
        /// fixed text.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                Log.Error("CurrentDomain_UnhandledException", ex);
                MessageBase.Info(LanguageManager.Lang.StringError_UnHandleError + "\r\n" + ex.Message, () =>
                {
                }, MessageType.Fault);
            }
            else
            {
                Log.Error("CurrentDomain_UnhandledException", null);
                MessageBase.Info(LanguageManager.Lang.StringError_UnHandleError + "\r\n" + "Unhandled Exception!!", () =>
                {
                }, MessageType.Fault);
            }
        }
    }
}
