/*
 * Wraps one RPC client proxy for IClientService in static state, and every remote call goes
 * through whichever proxy ConnectAsync created last. Init must run first, because ConnectAsync
 * reads the stored host and port and the file helpers build temporary folders under the stored
 * temp folder. LoginAsync makes two round trips: it asks for the user type, then sends dongle data
 * or a machine code as the flags demand. File operations upload a local stream and download a
 * returned stream (usually a zip) into a temp folder, then extract it and copy the result into the
 * target folder under a name that is not yet taken. Proxy connection events and the
 * logged-in-elsewhere exception are re-raised as the class's own static events.
 */
using Lib.Log;
using Nrpc;
using Nrpc.Grpc;
using System.IO;
using System.IO.Compression;
using System.Threading;
using Lib.Base;
using Core.ClientService.DataContract;
using Core.Model;
using static Core.Model.Prog;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lib.Transfer;

namespace Core.ClientService.Client
{
    /// <summary>
    /// 写此类型的静态成员，一般不需要加锁，因为客户端是单线程的。
    /// 因为ClientManager不断的创建Proxy，客户端自然不能使用同步调用。
    /// 用awaitTask.Wait()，也会让界面卡死。
    /// </summary>
    public static class ClientManager
    {
        private static readonly LogWrapper Log = new LogWrapper("ClientProxy");

        #region ======静态变量======

        /// <summary>
        /// 连接成功后
        /// </summary>
        public static event EventHandler Connected;

        /// <summary>
        /// 连接失败后
        /// </summary>
        public static event EventHandler DisConnected;

        /// <summary>
        /// 账号在其他地方登录后
        /// </summary>
        public static event EventHandler AccountLoginedOnOtherPlace;

        /// <summary>
        /// _host and _port are only read by ConnectAsync, so changing them through Init takes
        /// effect at the next connect.
        /// </summary>
        private static string _host;
        private static int _port;
        /// <summary>
        /// Root for every temporary folder made by GetNewTempDir and GetTgtDir.
        /// </summary>
        private static string _tempFolder;
        /// <summary>
        /// Stays null until the first ConnectAsync, and each later ConnectAsync replaces it.
        /// </summary>
        private static ClientProxy<IClientService> _clientProxy;

        #endregion

        #region ======公共方法======

        /// <summary>
        /// Read anew on each access, so callers always reach the proxy of the latest connection;
        /// before any ConnectAsync this throws NullReferenceException.
        /// </summary>
        public static IClientService Proxy => _clientProxy.Proxy;

        /// <summary>
        /// Only stores settings and opens no connection; a null or empty tempFolder falls back to
        /// the Personal special folder.
        /// </summary>
        public static void Init(string host, int port, string tempFolder)
        {
            Log.Info($"ClientManager Init start. {host}, {tempFolder}");
            _host = host;
            _port = port;
            if (string.IsNullOrEmpty(tempFolder))
            {
                _tempFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            else
            {
                _tempFolder = tempFolder;
            }

            Log.Info($"ClientManager Init end");
        }

        /// <summary>
        /// NRpc.ClientProxy会尝试断线后重连的，除非主动关闭
        /// </summary>
        public static async Task ConnectAsync()
        {
            Log.Info($"Close before Connect, start.");
            // Disposes the proxy from any earlier connect before the field is overwritten; on the
            // first call _clientProxy is null and nothing happens.
            Close();
            Log.Info($"Connect, start.");
            _clientProxy = NRpcManager.CreateClientProxy<IClientService>(_host, _port, 1200000);

            // Heartbeat requests are answered by ClientProxyHeartbeat, connect and disconnect are
            // re-raised as static events, and ExceptionInvoked is filtered for the
            // logged-in-elsewhere case.
            _clientProxy.Heartbeat += ClientProxyHeartbeat;
            _clientProxy.Connected += ClientProxyConnected;
            _clientProxy.DisConnected += ClientDisConnected;
            _clientProxy.ExceptionInvoked += ClientExceptionInvoked;
            Log.Info($"Connect, HeartbeatAsync.");
            try
            {
                // Awaiting one heartbeat lets a failed first contact surface as an exception to
                // the caller.
                await _clientProxy.HeartbeatAsync();
            }
            finally
            {
                // Runs in finally so periodic heartbeats start even when the first HeartbeatAsync
                // throws; that exception still propagates afterwards.
                _clientProxy.StartHeartbeat();
            }
            Log.Info($"Connect, end.");
        }



        public static void Close()
        {
            Log.Info($"Close, start.");
            // The disposed proxy stays in _clientProxy, so Proxy keeps returning it until the next
            // ConnectAsync.
            _clientProxy?.Dispose();
            Log.Info($"Close, end.");
        }

        public static async Task<ClientLoginResult> LoginAsync(
            string userName, string password, LoginApp app, DomainType type = default, string twoLetterISOLanguageName = null)
        {
            var res = await Proxy.GetUserType(userName);
            // The session id from the first reply goes into the default header, so the LoginAsync
            // call below and later calls carry "sid".
            _clientProxy.Context.DefaultHeader.CopyFrom(new Dictionary<string, object> { { "sid", res.SessionId}});
            byte[] dongleData = null;
            MachineCode machineCode = null;


            // With both flags, a dongle failure is swallowed and login proceeds with null
            // dongleData plus the machine code; with only the Dongle flag, dongle exceptions reach
            // the caller; with neither flag, both values stay null.
            if (res.Type.HasFlag(UserEncryptionType.Dongle) && res.Type.HasFlag(UserEncryptionType.MachineCode))
            {
                try
                {
                    dongleData = Dongle.EncryptionData(res.DongleUserPassword, res.DongleToken);
                }
                catch
                {

                }
                var (hardwareCode, macAddress, computerName) = HardwareHelper.GetHardwareInformation();
                machineCode = new MachineCode { Code = hardwareCode, ComputerName = computerName, Mac = macAddress };
            }
            else if (res.Type.HasFlag(UserEncryptionType.Dongle))
            {
                dongleData = Dongle.EncryptionData(res.DongleUserPassword, res.DongleToken);
            }
            else if (res.Type.HasFlag(UserEncryptionType.MachineCode))
            {
                var (hardwareCode, macAddress, computerName) = HardwareHelper.GetHardwareInformation();
                machineCode = new MachineCode { Code = hardwareCode, ComputerName = computerName, Mac = macAddress };
            }

            var r = await Proxy.LoginAsync(userName, password, app, type, dongleData, machineCode, twoLetterISOLanguageName);
            return r;
        }

        /// <summary>
        /// Runs pre-translation, translates each returned part in turn, then merges when needed,
        /// reporting each phase through cb.
        /// </summary>
        public static async Task<string> MergeTranslateFileAsync(
            Guid messageId,
            bool isDetectSrcLanguage, string srcFullPath, string tgtDir, TgtFileTypeForPdfOrImage tgtFileTypeForPdfOrImage,
            LanguageType srcLanguageType, LanguageType tgtLanguageType,
            bool isBilingual = false, bool? isSrcBefore = null, string engineType = null, bool isSaveDebugXlsx = false, TranslateMode translateMode = default, int? splitPages = null, int? previousPages = null,
            Action<StepInfo<CS_MergeTranslateStep>> cb = null, Action<int> splitCount = null, Action<string> splitFileTranslated = null, CancellationToken token = default)
        {
            //splitPages:pdf拆分参数,previousPages:pdf首页参数
            var count = await PreTranslateFileAsync(messageId, isDetectSrcLanguage, srcFullPath, tgtFileTypeForPdfOrImage, srcLanguageType, tgtLanguageType, isBilingual, isSrcBefore, engineType, isSaveDebugXlsx, translateMode, splitPages, previousPages, i => cb?.Set<CS_MergeTranslateStep>(CS_MergeTranslateStep.CS_PreTranslateStep, i), token);
            // Reports the part count before any part is translated.
            splitCount?.Invoke(count);

            var mStep = count.Get_CS_MergeTranslateStep();

            string tgtPath;
            {
                tgtPath = null;
                // Parts run one at a time with indexes 0 to count-1, and tgtPath keeps only the
                // last part's path; with count 0 the loop is skipped and tgtPath stays null.
                for (var i = 0; i < count; i++)
                {
                    // Each translated part path is passed to splitFileTranslated as soon as it is
                    // ready.
                    tgtPath = await TranslateFileAsync(messageId, i, tgtDir, e => cb?.Set(mStep, i, e), token);
                    splitFileTranslated?.Invoke(tgtPath);
                }
            }

            {
                // Example: 3 parts whose last path ends in .docx are merged on the server and the
                // merged file's path replaces tgtPath; a single part, or parts with another
                // extension, return the last part's path unchanged.
                if (NeedMergeFile(tgtPath, count))
                {
                    tgtPath = await MergeFileAsync(messageId, tgtDir, i => cb?.Set(CS_MergeTranslateStep.CS_MergeFileStep, i), token);
                }
            }
            cb.Set(CS_MergeTranslateStep.Finish, 100);
            return tgtPath;
        }

        /// <summary>
        /// Uploads the PDF with its conversion settings, downloads the returned zip into a new temp
        /// folder, extracts it and copies the contents into tgtDir.
        /// </summary>
        public static async Task PdfConvertAsync(Guid messageId, string srcFullPath, string tgtDir, LanguageType lang, PdfConvertType pdfConvertType,
            PdfConvertMode pdfConvertMode, PdfFixSettings pdfFixSettings, int blockSize, Action<StepInfo<CS_PdfConvertStep>> cb = null, CancellationToken token = default)
        {
            var param = new PdfConvertParam();
            param.MessageId = messageId;
            param.FileName = Path.GetFileName(srcFullPath);
            param.PdfConvertType = pdfConvertType;
            param.PdfConvertMode = pdfConvertMode;
            param.PdfFixSettings = pdfFixSettings;
            param.BlockSize = blockSize;
            param.Language = lang;
            string tempDir;
            string zipFullPath;
            // FileShare.ReadWrite lets the source be read while another process holds it open for
            // writing.
            using (var stream = File.Open(srcFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                param.StreamLength = stream.Length;

                var fileResult = await Proxy.PdfConvertAsync(param, stream, i => cb?.Invoke(i.To<CS_PdfConvertStep>()), token);
                using (fileResult.Stream)
                {
                    tempDir = GetNewTempDir();
                    zipFullPath = Path.Combine(tempDir, "Download.zip");
                    await DownloadAsync(fileResult.Stream, fileResult.StreamLength, zipFullPath, i => cb.Set(CS_PdfConvertStep.ToClient, i), token);
                }
            }

            // Extracting into a "tgt" subfolder keeps Download.zip out of the folder that
            // CopyFolder copies into tgtDir.
            var realTempDir = Path.Combine(tempDir, "tgt");
            ZipFile.ExtractToDirectory(zipFullPath, realTempDir);
            DirectoryHelper.CopyFolder(realTempDir, tgtDir);
            cb?.Set(CS_PdfConvertStep.Finish, 100);
        }

        /// <summary>
        /// Same upload, download, extract and copy flow as PdfConvertAsync, but ToPdfParam carries
        /// only the message id and file name.
        /// </summary>
        public static async Task ToPdfAsync(Guid messageId, string srcFullPath, string tgtDir,
             Action<StepInfo<CS_PdfConvertStep>> cb = null, CancellationToken token = default)
        {
            var param = new ToPdfParam();
            param.MessageId = messageId;
            param.FileName = Path.GetFileName(srcFullPath);
            string tempDir;
            string zipFullPath;
            using (var stream = File.Open(srcFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                param.StreamLength = stream.Length;

                var fileResult = await Proxy.ToPdfAsync(param, stream, i => cb?.Invoke(i.To<CS_PdfConvertStep>()), token);
                using (fileResult.Stream)
                {
                    tempDir = GetNewTempDir();
                    zipFullPath = Path.Combine(tempDir, "Download.zip");
                    await DownloadAsync(fileResult.Stream, fileResult.StreamLength, zipFullPath, i => cb.Set(CS_PdfConvertStep.ToClient, i), token);
                }
            }

            var realTempDir = Path.Combine(tempDir, "tgt");
            ZipFile.ExtractToDirectory(zipFullPath, realTempDir);
            DirectoryHelper.CopyFolder(realTempDir, tgtDir);
            cb?.Set(CS_PdfConvertStep.Finish, 100);
        }

        /// <summary>
        /// Upload only: progress reports are discarded and nothing is downloaded.
        /// </summary>
        public static async Task ImportMemoryLibAsync(Guid messageId, long memoryLibId,
            string srcFullPath, CancellationToken token = default)
        {
            var param = new ImportMemoryLibParam();
            param.MessageId = messageId;
            param.MemoryLibId = memoryLibId;
            param.InputFileName = Path.GetFileName(srcFullPath);
            using (var stream = File.Open(srcFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                param.StreamLength = stream.Length;
                await Proxy.ImportMemoryLibAsync(param, stream, i => { }, token);
            }
        }

        /// <summary>
        /// Nothing is uploaded; the server finds the source by fileLibId and returns a zip that is
        /// handled the same way as in ExtractAsync.
        /// </summary>
        public static async Task<string> TranslateFileByFileLibId(Guid messageId, long fileLibId, string tgtDir, bool isBilingual, bool? isSrcBefore, bool isSaveDebugXlsx, TranslateMode translateMode, Action<StepInfo<CS_TranslateStep>> cb = null, CancellationToken token = default)
        {
            var param = new ExportFileParam();
            param.MessageId = messageId;
            param.FileLibId = fileLibId;
            param.IsBilingual = isBilingual;
            param.IsSrcBefore = isSrcBefore;
            param.IsSaveDebugXlsx = isSaveDebugXlsx;
            param.TranslateMode = translateMode;
            var fileResult = await Proxy.TranslateFileByFileLibIdAsync(param, i => cb?.Invoke(i.To<CS_TranslateStep>()), token);
            string tgtFileName;
            string tempDir;
            string zipFullPath;
            using (fileResult.Stream)
            {
                tgtFileName = fileResult.TgtFileName;
                // GetTgtDir creates a new, unused folder named after the target file, so parallel
                // results do not collide.
                tempDir = GetTgtDir(fileResult.TgtFileName);
                zipFullPath = Path.Combine(tempDir, "Download.zip");
                await DownloadAsync(fileResult.Stream, fileResult.StreamLength, zipFullPath, i => cb?.Set(CS_TranslateStep.ToClient, i), token);
            }

            ZipFile.ExtractToDirectory(zipFullPath, tempDir);
            await FileHelper.DeleteFileAsync(zipFullPath);

            // Example: TgtFileName "report.docx" means the zip must hold "Tgt.docx", which is
            // copied to tgtDir\report.docx, or to a free variant of that name if it exists.
            var tmpPath = Path.Combine(tempDir, "Tgt" + Path.GetExtension(tgtFileName));
            // CombineInDir throws IOException if the server-supplied name points outside tgtDir.
            var tgtPath = CombineInDir(tgtDir, tgtFileName).GetNotExistFilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(tgtPath));
            File.Copy(tmpPath, tgtPath);
            cb?.Set(CS_TranslateStep.Finish, 100);
            return tgtPath;
        }

        /// <summary>
        /// Does not use _clientProxy; it only builds a chat client from the given address and
        /// credentials.
        /// </summary>
        public static async Task<string> CreateChatUrl(string baseAddress, string account, string pwd)
        {
            var chat = new ChatUrlClient.WebAppClient(baseAddress, account, pwd);
            return await chat.CreateChatUrlAsync();
        }

        #endregion

        #region ======私有方法======

        /// <summary>
        /// Streams a server result to a local file and reports progress as a percentage of CurrSize
        /// over TotalSize.
        /// </summary>
        private static async Task DownloadAsync(Stream stream, long streamLength, string tgtFullPath,
            Action<double> prog, CancellationToken token)
        {
            // Any existing file at the target is deleted first, with Log.Error passed as the
            // logging callback.
            await Lib.Base.FileHelper.DeleteFileAsync(tgtFullPath, Log.Error, false);
            var simpleTransfer = new SimpleTransfer(new TransferPath(new SourcePath(new StreamPath(stream, streamLength, 81920)), new TargetPath(new LocalDiskPath(tgtFullPath))));
            using (var ra = new RateAction(500))
            {
                // Progress callbacks pass through ra.Post, and ra is disposed once the transfer
                // completes.
                simpleTransfer.Progress += (sender, args) => ra.Post(() => prog(args.CurrSize.GetProgressPercent(args.TotalSize)));
                await simpleTransfer.TransferAsync(token);
            }
        }

        /// <summary>
        /// Uploads the source with all translation options; the returned SplitCount sets how many
        /// TranslateFileAsync calls follow.
        /// </summary>
        private static async Task<int> PreTranslateFileAsync(Guid messageId,
            bool isDetectSrcLanguage, string srcFullPath, TgtFileTypeForPdfOrImage tgtFileTypeForPdfOrImage,
            LanguageType srcLanguageType, LanguageType tgtLanguageType,
            bool isBilingual = false, bool? isSrcBefore = null, string engineType = null, bool isSaveDebugXlsx = false, TranslateMode translateMode = default, int? splitPages = null, int? previousPages = null, Action<StepInfo<CS_PreTranslateStep>> cb = null, CancellationToken token = default)
        {
            var param = new PreTranslateFileParam();
            param.MessageId = messageId;
            param.FileName = Path.GetFileName(srcFullPath);
            param.SrcLanguageType = srcLanguageType;
            param.TgtLanguageType = tgtLanguageType;
            param.IsBilingual = isBilingual;
            param.IsSrcBefore = isSrcBefore;
            param.IsSaveDebugXlsx = isSaveDebugXlsx;
            param.TranslateEngineType = engineType;
            param.IsDetectSrcLanguage = isDetectSrcLanguage;
            param.TgtFileTypeForPdfOrImage = tgtFileTypeForPdfOrImage;
            param.SplitPages = splitPages;
            param.PreviousPages = previousPages;
            param.TranslateMode = translateMode;
            using (var stream = File.Open(srcFullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                param.StreamLength = stream.Length;
                var res = await Proxy.PreTranslateFileAsync(param, stream, i => cb?.Invoke(i.To<CS_PreTranslateStep>()), token);
                return res.SplitCount;
            }
        }

        /// <summary>
        /// cb is called without a null check; MergeTranslateFileAsync always passes a non-null
        /// lambda.
        /// </summary>
        private static async Task<string> TranslateFileAsync(Guid messageId, int index, string tgtDir, Action<StepInfo<CS_TranslateStep>> cb, CancellationToken token)
        {
            var param = new TranslateFileParam();
            param.MessageId = messageId;
            param.Index = index;
            // Only the message id and part index are sent, because the server already holds the
            // file from PreTranslateFileAsync.
            var fileResult = await Proxy.TranslateFileAsync(param, i => cb.Invoke(i.To<CS_TranslateStep>()), token);
            string tgtFileName;
            string tempDir;
            string zipFullPath;
            using (fileResult.Stream)
            {
                tgtFileName = fileResult.TgtFileName;
                tempDir = GetTgtDir(fileResult.TgtFileName);
                zipFullPath = Path.Combine(tempDir, "Download.zip");
                await DownloadAsync(fileResult.Stream, fileResult.StreamLength, zipFullPath, i => cb.Set(CS_TranslateStep.ToClient, i), token);
            }

            var tgtPath = await ExtractAsync(tgtDir, zipFullPath, tempDir, tgtFileName);
            cb.Set(CS_TranslateStep.Finish, 100);
            return tgtPath;
        }

        /// <summary>
        /// The merged file is downloaded straight to its final, unused path without a zip step.
        /// </summary>
        private static async Task<string> MergeFileAsync(Guid messageId, string tgtDir, Action<StepInfo<CS_MergeFileStep>> cb, CancellationToken token)
        {
            var param = new MergeFileParam();
            param.MessageId = messageId;
            var fileResult = await Proxy.MergeFileAsync(param, i => cb?.Invoke(i.To<CS_MergeFileStep>()), token);
            var tgtPath = CombineInDir(tgtDir, fileResult.TgtFileName);
            // GetNotExistFilePath picks a free name so an earlier result in tgtDir is not
            // overwritten.
            tgtPath = tgtPath.GetNotExistFilePath();
            using (fileResult.Stream)
            {
                await DownloadAsync(fileResult.Stream, fileResult.StreamLength, tgtPath, i => cb.Set(CS_MergeFileStep.下载, i), token);
            }

            return tgtPath;
        }

        /// <summary>
        /// The zip must contain a file named "Tgt" plus the target extension; it is copied to a
        /// free name in tgtDir and the temp folder is left in place.
        /// </summary>
        private static async Task<string> ExtractAsync(string tgtDir, string zipFullPath, string tempDir, string tgtFileName)
        {
            // The zip is removed after extraction, so only the extracted files remain in tempDir.
            ZipFile.ExtractToDirectory(zipFullPath, tempDir);
            await FileHelper.DeleteFileAsync(zipFullPath);

            var tgtPath = CombineInDir(tgtDir, tgtFileName);
            var tmpPath = Path.Combine(tempDir, $"Tgt{Path.GetExtension(tgtFileName)}");
            tgtPath = tgtPath.GetNotExistFilePath();
            var dir = Path.GetDirectoryName(tgtPath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            File.Copy(tmpPath, tgtPath);
            return tgtPath;
        }

        /// <summary>
        /// Joins a server-supplied file name to a base folder and refuses any result that resolves
        /// outside that folder.
        /// </summary>
        private static string CombineInDir(string baseDir, string fileName)
        {
            var path = Path.Combine(baseDir ?? string.Empty, fileName);
            // A null or empty base means the current directory; the trailing separator stops
            // "C:\out" from accepting "C:\output\x".
            var fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Example: base "C:\out" and name "..\x.docx" resolve to "C:\x.docx", which does not
            // start with "C:\out\", so it throws; the comparison ignores case.
            if (!Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException($"Target file name '{fileName}' resolves outside '{baseDir}'.");
            }

            return path;
        }

        /// <summary>
        /// Uses a timestamp-named subfolder of _tempFolder; the folder is neither created nor
        /// checked for existence here.
        /// </summary>
        private static string GetNewTempDir()
        {
            var s = OtherExtensions.GetTimeStampString();
            return Path.Combine(_tempFolder, s);
        }

        /// <summary>
        /// Example: "report.docx" gives _tempFolder\report, or a free variant of it, and the folder
        /// is created before returning.
        /// </summary>
        private static string GetTgtDir(string fileName)
        {
            var dir = Path.Combine(_tempFolder, Path.GetFileNameWithoutExtension(fileName)).GetNotExistDirPath();
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The extension check is case-sensitive, so ".DOCX" does not match; a null tgtPath gives a
        /// null extension and therefore false.
        /// </summary>
        private static bool NeedMergeFile(string tgtPath, int count)
        {
            var ext = Path.GetExtension(tgtPath);
            return (ext == ".docx" || ext == ".pptx") && count > 1;
        }

        #endregion

        #region ======事件处理======

        private static void ClientDisConnected(object sender, EventArgs e)
        {
            Log.Info("DisConnected.");
            OnDisConnected();
        }

        private static void ClientProxyConnected(object sender, EventArgs e)
        {
            Log.Info("Connected.");
            OnConnected();
        }

        /// <summary>
        /// Ignores arg and calls through the field, which holds the current proxy.
        /// </summary>
        private static async Task ClientProxyHeartbeat(ClientProxy<IClientService> arg)
        {
            Console.WriteLine($"ClientProxyHeartbeat");
            await _clientProxy.Proxy.HeartbeatAsync();
        }

        /// <summary>
        /// Only UserLoginedOnOtherPlaceException is acted on; other exceptions pass through without
        /// effect here.
        /// </summary>
        private static void ClientExceptionInvoked(object sender, EventArgsT<Exception> e)
        {
            if (e.Value is UserLoginedOnOtherPlaceException)
            {
                OnAccountLoginedOnOtherPlace();
            }
        }

        #endregion

        #region ======触发事件======

        /// <summary>
        /// Static events are raised with a null sender.
        /// </summary>
        private static void OnConnected()
        {
            Connected?.Invoke(null, EventArgs.Empty);
        }

        private static void OnDisConnected()
        {
            DisConnected?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Internal, so other types in this assembly can raise the logged-in-elsewhere event too.
        /// </summary>
        internal static void OnAccountLoginedOnOtherPlace()
        {
            AccountLoginedOnOtherPlace?.Invoke(null, EventArgs.Empty);
        }

        #endregion

    }
}
