/*
 * Asynchronous client operations for login and session upkeep, user settings, memory libraries and
 * their items, file libraries, and streamed file jobs. The file jobs are pre-translate, translate,
 * merge, memory import, PDF conversion and conversion to PDF. These jobs take a parameter object
 * plus, for uploads, a separate Stream. They report progress through an Action<StepInfo> callback
 * and honor a CancellationToken. Results come back as the serializable types in this namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.ClientService.Model;
using Core.Model;
using Lib.Base;

namespace Core.ClientService.DataContract
{
    public interface IClientService
    {
        /// <summary>
        /// The returned ClientLoginResult.Type tells an ordinary success apart from one where the
        /// machine code was bound for the first time.
        /// </summary>
        Task<ClientLoginResult> LoginAsync(string userName,
            string password,
            LoginApp app,
            DomainType type,
            byte[] dongleEncrypted,
            MachineCode machineCode,
            string twoLetterISOLanguageName);

        /// <summary>
        /// Returns a UserTypeResult carrying a session Guid, the user's encryption type and the
        /// dongle token and password fields.
        /// </summary>
        Task<UserTypeResult> GetUserType(string userName);

        Task SetLanguageAsync(string twoLetterISOLanguageName);

        Task HeartbeatAsync();

        Task ChangePasswordAsync(string oldPassword, string newPassword);

        Task AddMemoryLibAsync(int domainId);

        Task<List<Domain>> GetDomainsAsync();

        Task<List<MemoryLib>> GetMemoryLibsAsync();

        /// <summary>
        /// 获取记忆条目
        /// </summary>
        /// <param name="memoryLibId"></param>
        /// <param name="searchText"></param>
        /// <param name="srcLanguageType"></param>
        /// <param name="tgtLanguageType"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="isCreateTimeAsc">null则代表不排序</param>
        /// <returns></returns>
        Task<PageResult<MemoryItem>> GetMemoryItemsAsync(
            long memoryLibId, 
            string searchText,
            LanguageType? srcLanguageType,
            LanguageType? tgtLanguageType,
            DateTimeOffset? dateFrom,
            DateTimeOffset? dateTo,
            int pageIndex,
            int pageSize, 
            bool? isCreateTimeAsc);

        /// <summary>
        /// 修改记忆条目
        /// </summary>
        /// <param name="memoryItemId"></param>
        /// <param name="srcContent"></param>
        /// <param name="tgtContent"></param>
        /// <returns></returns>
        Task UpdateMemoryItemAsync(long memoryItemId, string srcContent, string tgtContent);

        Task AddOrUpdateMemoryItemAsync(long memoryLibId, LanguageType srcLanguageType,
            LanguageType tgtLanguageType, string srcContent, string tgtContent);

        Task DeleteMemoryLibAsync(long memoryLibId);

        Task DeleteMemoryItemsAsync(List<long> memoryItemIds);

        Task<PageResult<Core.ClientService.Model.File>> GetFileLibsAsync(
            string searchText, FileType? fileType, 
            int pageIndex, 
            int pageSize,
            bool? isFileNameAsc, 
            bool? isSrcLanguageAsc,
            bool? isCreateTimeAsc,
            bool? isMemoryCountAsc);

        Task<List<FileItem>> GetFileItemsAsync(long fileLibId);

        Task<int> GetMemoryItemCountFromFileLibId(Guid fileLibId);

        Task AddOrUpdateMemoryItemsAsync(int domainId, long fileLibId, List<MemoryItemForAdd> items);

        Task DeleteFileLibsAsync(List<long> fileLibIds);

        Task UpdateFileItemsAsync(List<UpdateFileItem> items);

        Task LogoutAsync();

        Task<UserWord> GetRemainWordsAsync();

        /// <summary>
        /// The upload travels as the stream argument, while param.StreamLength carries its length
        /// alongside the serialized parameters; the result reports SplitCount.
        /// </summary>
        Task<PreTranslateFileResult> PreTranslateFileAsync(PreTranslateFileParam param, Stream stream,
   Action<StepInfo> cb, CancellationToken token);

        /// <summary>
        /// The returned FileResult marks its Stream field NonSerialized, so only StreamLength and
        /// TgtFileName survive serialization and the stream has to be handed over separately.
        /// </summary>
        Task<FileResult> TranslateFileAsync(TranslateFileParam param, Action<StepInfo> cb, CancellationToken token);

        Task<FileResult> MergeFileAsync(MergeFileParam param, Action<StepInfo> cb, CancellationToken token);

        /// <summary>
        /// The stream supplies the file to import; param names the target MemoryLibId and the
        /// InputFileName.
        /// </summary>
        Task ImportMemoryLibAsync(ImportMemoryLibParam param, Stream stream, Action<StepInfo> cb, CancellationToken token);

        Task<FileResult> TranslateFileByFileLibIdAsync(ExportFileParam param, Action<StepInfo> cb, CancellationToken token);

        Task<FileResult> PdfConvertAsync(PdfConvertParam param, Stream stream, Action<StepInfo> cb, CancellationToken token);

        Task<FileResult> ToPdfAsync(ToPdfParam param, Stream stream, Action<StepInfo> cb, CancellationToken token);
    }
}
