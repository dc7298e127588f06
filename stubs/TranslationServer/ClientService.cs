// Stand-in for the TELBEZO translation server: IClientService for one call, on the caller's session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.ClientService.DataContract;
using Core.ClientService.Model;
using Core.Model;
using Lib.Base;

namespace TranslationServer
{
    /// <summary>
    /// Errors of the stand-in that the client has no type for; the client shows their message.
    /// </summary>
    public class ServerException : Exception
    {
        public ServerException(string message) : base(message)
        {
        }
    }

    public class ClientService : IClientService
    {
        private readonly Store _store;
        private readonly Guid? _sessionId;

        public ClientService(Store store, IDictionary<string, object> header)
        {
            _store = store;
            if (header.TryGetValue("sid", out var sid) && sid != null) _sessionId = Guid.Parse(sid.ToString());
        }

        private Session CurrentSession()
        {
            if (_sessionId == null || !_store.Sessions.TryGetValue(_sessionId.Value, out var session)) throw new SessionDoNotExistException();
            return session;
        }

        /// <summary>
        /// The logged-in user of this session; refuses a session whose user has logged in elsewhere.
        /// </summary>
        private User CurrentUser()
        {
            var session = CurrentSession();
            if (session.LoggedInElsewhere) throw new UserLoginedOnOtherPlaceException();
            if (!session.LoggedIn) throw new UserNotLoginedException();
            return _store.Users[session.UserName];
        }

        private Task<T> Locked<T>(Func<User, T> action)
        {
            lock (_store.Lock)
            {
                return Task.FromResult(action(CurrentUser()));
            }
        }

        private Task Locked(Action<User> action) => Locked(user => { action(user); return true; });

        public Task<UserTypeResult> GetUserType(string userName)
        {
            lock (_store.Lock)
            {
                var session = new Session { Id = Guid.NewGuid(), UserName = userName };
                _store.Sessions[session.Id] = session;
                _store.Users.TryGetValue(userName ?? string.Empty, out var user);
                var type = user?.Encryption ?? UserEncryptionType.Password;
                var token = type.HasFlag(UserEncryptionType.Dongle) ? Guid.NewGuid().ToString("N") : null;
                return Task.FromResult(new UserTypeResult(session.Id, type, token, null));
            }
        }

        public Task<ClientLoginResult> LoginAsync(string userName, string password, LoginApp app, DomainType type,
            byte[] dongleEncrypted, MachineCode machineCode, string twoLetterISOLanguageName)
        {
            lock (_store.Lock)
            {
                var session = CurrentSession();
                if (!_store.Users.TryGetValue(userName ?? string.Empty, out var user) || user.Password != password)
                    throw new ServerException("User name or password is wrong.");
                // The stand-in holds no dongle key and binds no machine: such users are refused.
                var byDongle = user.Encryption.HasFlag(UserEncryptionType.Dongle);
                var byMac = user.Encryption.HasFlag(UserEncryptionType.MachineCode);
                if (byDongle && byMac) throw new DongleValidateAndMachineCodeOverLimitException();
                if (byDongle) throw new DongleValidateException();
                if (byMac) throw new MachineCodeOverLimitException();
                if (user.DateDue < DateTimeOffset.Now) throw new DueDateIsExpiredException { DueDate = user.DateDue };

                foreach (var other in _store.Sessions.Values.Where(s => s.LoggedIn && s.UserName == user.Name && s.Id != session.Id))
                {
                    other.LoggedIn = false;
                    other.LoggedInElsewhere = true;
                }
                session.LoggedIn = true;
                session.LoggedInElsewhere = false;
                user.Language = twoLetterISOLanguageName;
                return Task.FromResult(new ClientLoginResult { Type = LoginOkType.Ok });
            }
        }

        public Task HeartbeatAsync()
        {
            lock (_store.Lock)
            {
                if (_sessionId != null && _store.Sessions.TryGetValue(_sessionId.Value, out var session) && session.LoggedInElsewhere)
                    throw new UserLoginedOnOtherPlaceException();
                return Task.CompletedTask;
            }
        }

        public Task SetLanguageAsync(string twoLetterISOLanguageName) => Locked(user => user.Language = twoLetterISOLanguageName);

        public Task ChangePasswordAsync(string oldPassword, string newPassword) => Locked(user =>
        {
            if (user.Password != oldPassword) throw new ServerException("The password is wrong.");
            user.Password = newPassword;
        });

        public Task LogoutAsync() => Locked(user => CurrentSession().LoggedIn = false);

        public Task<UserWord> GetRemainWordsAsync() =>
            Locked(user => new UserWord { RemainWords = user.RemainWords, DateDue = user.DateDue });

        #region memory libraries

        public Task<List<Domain>> GetDomainsAsync() => Locked(user => _store.Domains);

        public Task AddMemoryLibAsync(int domainId) => Locked(user =>
        {
            if (user.MemoryLibs.Any(l => l.DomainId == domainId)) throw new ServerException("The memory library already exists.");
            NewMemoryLib(user, domainId);
        });

        private MemoryLibData NewMemoryLib(User user, int domainId)
        {
            var domain = _store.Domains.FirstOrDefault(d => d.Id == domainId) ?? throw new ServerException($"Domain {domainId} does not exist.");
            var lib = new MemoryLibData { Id = _store.NextId(), DomainId = domainId, Name = domain.Content };
            user.MemoryLibs.Add(lib);
            return lib;
        }

        public Task<List<MemoryLib>> GetMemoryLibsAsync() => Locked(user => user.MemoryLibs.Select(l => new MemoryLib
        {
            Id = l.Id,
            Name = l.Name,
            Directions = l.Items.GroupBy(i => new { i.SrcLanguageType, i.TgtLanguageType })
                .Select(g => new TranslateDirection { SrcLanguageType = g.Key.SrcLanguageType, TgtLanguageType = g.Key.TgtLanguageType, Count = g.Count() })
                .ToList(),
        }).ToList());

        public Task<PageResult<MemoryItem>> GetMemoryItemsAsync(long memoryLibId, string searchText, LanguageType? srcLanguageType,
            LanguageType? tgtLanguageType, DateTimeOffset? dateFrom, DateTimeOffset? dateTo, int pageIndex, int pageSize, bool? isCreateTimeAsc) => Locked(user =>
        {
            var items = MemoryLib(user, memoryLibId).Items.Where(i =>
                (string.IsNullOrEmpty(searchText) || i.SrcContent.Contains(searchText) || i.TgtContent.Contains(searchText))
                && (srcLanguageType == null || i.SrcLanguageType == srcLanguageType)
                && (tgtLanguageType == null || i.TgtLanguageType == tgtLanguageType)
                && (dateFrom == null || i.CreateTime >= dateFrom)
                && (dateTo == null || i.CreateTime <= dateTo));
            if (isCreateTimeAsc != null) items = isCreateTimeAsc.Value ? items.OrderBy(i => i.CreateTime) : items.OrderByDescending(i => i.CreateTime);
            return Page(items.ToList(), pageIndex, pageSize);
        });

        public Task UpdateMemoryItemAsync(long memoryItemId, string srcContent, string tgtContent) => Locked(user =>
        {
            var item = user.MemoryLibs.SelectMany(l => l.Items).FirstOrDefault(i => i.Id == memoryItemId) ?? throw new ServerException($"Memory item {memoryItemId} does not exist.");
            item.SrcContent = srcContent;
            item.TgtContent = tgtContent;
        });

        public Task AddOrUpdateMemoryItemAsync(long memoryLibId, LanguageType srcLanguageType, LanguageType tgtLanguageType, string srcContent, string tgtContent) =>
            Locked(user => AddOrUpdate(MemoryLib(user, memoryLibId), srcLanguageType, tgtLanguageType, srcContent, tgtContent));

        public Task DeleteMemoryLibAsync(long memoryLibId) => Locked(user => user.MemoryLibs.Remove(MemoryLib(user, memoryLibId)));

        public Task DeleteMemoryItemsAsync(List<long> memoryItemIds) => Locked(user =>
        {
            foreach (var lib in user.MemoryLibs) lib.Items.RemoveAll(i => memoryItemIds.Contains(i.Id));
        });

        public async Task ImportMemoryLibAsync(ImportMemoryLibParam param, Stream stream, Action<StepInfo> cb, CancellationToken token)
        {
            var pairs = FileJobs.ReadTmx(stream);
            await Locked(user =>
            {
                var lib = MemoryLib(user, param.MemoryLibId);
                foreach (var pair in pairs) AddOrUpdate(lib, pair.Src, pair.Tgt, pair.SrcContent, pair.TgtContent);
            });
        }

        private MemoryLibData MemoryLib(User user, long id) =>
            user.MemoryLibs.FirstOrDefault(l => l.Id == id) ?? throw new ServerException($"Memory library {id} does not exist.");

        private void AddOrUpdate(MemoryLibData lib, LanguageType src, LanguageType tgt, string srcContent, string tgtContent)
        {
            var item = lib.Items.FirstOrDefault(i => i.SrcLanguageType == src && i.TgtLanguageType == tgt && i.SrcContent == srcContent);
            if (item == null)
            {
                lib.Items.Add(new MemoryItem { Id = _store.NextId(), CreateTime = DateTimeOffset.Now, SrcLanguageType = src, TgtLanguageType = tgt, SrcContent = srcContent, TgtContent = tgtContent });
            }
            else
            {
                item.TgtContent = tgtContent;
            }
        }

        private static PageResult<T> Page<T>(List<T> items, int pageIndex, int pageSize) =>
            new PageResult<T> { TotalCount = items.Count, Result = items.Skip(pageIndex * pageSize).Take(pageSize).ToList() };

        #endregion

        #region file libraries

        public Task<PageResult<Core.ClientService.Model.File>> GetFileLibsAsync(string searchText, FileType? fileType, int pageIndex, int pageSize,
            bool? isFileNameAsc, bool? isSrcLanguageAsc, bool? isCreateTimeAsc, bool? isMemoryCountAsc) => Locked(user =>
        {
            var files = user.FileLibs.Select(f => f.File)
                .Where(f => (string.IsNullOrEmpty(searchText) || f.Name.Contains(searchText)) && (fileType == null || f.FileType == fileType));
            files = Sort(files, isFileNameAsc, f => f.Name);
            files = Sort(files, isSrcLanguageAsc, f => f.SrcLanguageType);
            files = Sort(files, isCreateTimeAsc, f => f.CreateTime);
            files = Sort(files, isMemoryCountAsc, f => f.MemoryCount);
            return Page(files.ToList(), pageIndex, pageSize);
        });

        private static IEnumerable<T> Sort<T, TKey>(IEnumerable<T> items, bool? ascending, Func<T, TKey> key) =>
            ascending == null ? items : ascending.Value ? items.OrderBy(key) : items.OrderByDescending(key);

        public Task<List<FileItem>> GetFileItemsAsync(long fileLibId) => Locked(user => FileLib(user, fileLibId).Items);

        public Task<int> GetMemoryItemCountFromFileLibId(Guid fileLibId) =>
            throw new ServerException("File libraries are identified by numbers.");

        public Task AddOrUpdateMemoryItemsAsync(int domainId, long fileLibId, List<MemoryItemForAdd> items) => Locked(user =>
        {
            var file = FileLib(user, fileLibId).File;
            var lib = user.MemoryLibs.FirstOrDefault(l => l.DomainId == domainId) ?? NewMemoryLib(user, domainId);
            foreach (var item in items) AddOrUpdate(lib, file.SrcLanguageType, file.TgtLanguageType, item.SrcContent, item.TgtContent);
        });

        public Task DeleteFileLibsAsync(List<long> fileLibIds) => Locked(user => user.FileLibs.RemoveAll(f => fileLibIds.Contains(f.File.Id)));

        public Task UpdateFileItemsAsync(List<UpdateFileItem> items) => Locked(user =>
        {
            foreach (var update in items)
            {
                var item = user.FileLibs.SelectMany(f => f.Items).FirstOrDefault(i => i.Id == update.Id) ?? throw new ServerException($"File item {update.Id} does not exist.");
                item.TgtContent = update.TgtContent;
            }
        });

        private static FileLibData FileLib(User user, long id) =>
            user.FileLibs.FirstOrDefault(f => f.File.Id == id) ?? throw new ServerException($"File library {id} does not exist.");

        #endregion

        #region file jobs

        public async Task<PreTranslateFileResult> PreTranslateFileAsync(PreTranslateFileParam param, Stream stream, Action<StepInfo> cb, CancellationToken token)
        {
            var source = FileJobs.ReadAll(stream);
            cb(new StepInfo { Name = CS_PreTranslateStep.ToLocal, Percent = 100 });
            await Locked(user => _store.Jobs[param.MessageId] = new Job { Param = param, Source = source });
            cb(new StepInfo { Name = CS_PreTranslateStep.Split, Percent = 100 });
            return new PreTranslateFileResult { SplitCount = 1 };
        }

        public async Task<FileResult> TranslateFileAsync(TranslateFileParam param, Action<StepInfo> cb, CancellationToken token)
        {
            var result = await Locked(user =>
            {
                var job = Job(param.MessageId);
                var fileLib = FileJobs.Translate(job.Param, job.Source, user, _store.NextId);
                user.FileLibs.Add(fileLib);
                return job.Translated = new FileResultData { TgtFileName = FileJobs.TargetName(job.Param), Content = FileJobs.Content(fileLib, job.Param.IsBilingual, job.Param.IsSrcBefore) };
            });
            token.ThrowIfCancellationRequested();
            cb(new StepInfo { Name = CS_TranslateStep.TS_TranslateStep, Percent = 100 });
            return FileJobs.Packed(result.TgtFileName, "Tgt" + Path.GetExtension(result.TgtFileName), result.Content);
        }

        public async Task<FileResult> MergeFileAsync(MergeFileParam param, Action<StepInfo> cb, CancellationToken token)
        {
            var result = await Locked(user => Job(param.MessageId).Translated ?? throw new ServerException("The file has not been translated."));
            return FileJobs.Plain(result.TgtFileName, result.Content);
        }

        public async Task<FileResult> TranslateFileByFileLibIdAsync(ExportFileParam param, Action<StepInfo> cb, CancellationToken token)
        {
            var fileLib = await Locked(user => FileLib(user, param.FileLibId));
            cb(new StepInfo { Name = CS_TranslateStep.TS_TranslateStep, Percent = 100 });
            var name = Path.GetFileNameWithoutExtension(fileLib.File.Name) + "_" + fileLib.File.TgtLanguageType + fileLib.Extension;
            return FileJobs.Packed(name, "Tgt" + fileLib.Extension, FileJobs.Content(fileLib, param.IsBilingual, param.IsSrcBefore));
        }

        public Task<FileResult> PdfConvertAsync(PdfConvertParam param, Stream stream, Action<StepInfo> cb, CancellationToken token) =>
            ConvertedBackAsync(param.FileName, stream, cb);

        public Task<FileResult> ToPdfAsync(ToPdfParam param, Stream stream, Action<StepInfo> cb, CancellationToken token) =>
            ConvertedBackAsync(param.FileName, stream, cb);

        /// <summary>
        /// A conversion job: the file comes back unchanged, packed as the client unpacks it.
        /// </summary>
        private async Task<FileResult> ConvertedBackAsync(string fileName, Stream stream, Action<StepInfo> cb)
        {
            await Locked(user => user);
            cb(new StepInfo { Name = CS_PdfConvertStep.TS_PdfConvertStep, Percent = 100 });
            return FileJobs.Packed(fileName, fileName, FileJobs.ReadAll(stream));
        }

        private Job Job(Guid messageId) =>
            _store.Jobs.TryGetValue(messageId, out var job) ? job : throw new ServerException($"No file was sent for message {messageId}.");

        #endregion
    }
}
