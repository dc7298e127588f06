/*
 * Drives the client's memory-library, file-library, chat-link, password and language-pair features
 * against a server started in the constructor, after "bob" is added to the shared Store. Where a
 * test needs a session it first signs in through LoginAsync. It then acts through a dialog view
 * model or directly through ClientManager.Proxy, and reads state back through the proxy or
 * LocalClientService to check what was saved. Dialog commands go through ConfirmAsync so that each
 * test can read the dialog's result after it closes. The chat tests start their own chat host over
 * the same Store and dispose it when they finish.
 */
using Client.Common.ViewModel;
using Client.MapModels;
using Client.Modules.Components.ViewModels;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Core.ClientService.Client;
using Core.ClientService.DataContract;
using Core.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Authentication;
using System.Threading.Tasks;
using TranslationServer;
using Xunit;

namespace Client.Tests
{
    // The jobs of the memories-and-files window and its dialogs against the server stand-in on 127.0.0.1.
    // MemoriesAndFilesViewModel reads LanguageManager (WPF) when it is made, so its own jobs are followed one layer down,
    // through the ClientManager calls it makes; the dialogs' view models are used as their views use them.
    [Collection("Client state")]
    public class ComponentsTests : ClientStateTest
    {
        public ComponentsTests()
        {
            // The account is added before StartServer so the server knows it from the start; the
            // chat test expects CreateChatUrl for this user with its correct password to throw
            // AuthenticationException.
            Store.AddUser(new User { Name = "bob", Password = "secret1", Encryption = UserEncryptionType.Dongle });
            StartServer();
        }

        // Runs a dialog command the way its OK button does and waits until the dialog asks to close.
        private static async Task<ICallBackNotification> ConfirmAsync(dynamic viewModel, RelayCommand command)
        {
            // This completes only when the view model calls FinishInteraction; TrySetResult also
            // tolerates a second call without throwing.
            var closed = new TaskCompletionSource<bool>();
            var notification = new CallBackNotification();
            // Both members are assigned before Execute because the command may finish
            // asynchronously; wiring them afterwards could miss the close. The dynamic parameter
            // lets any dialog view model with these two members be passed.
            viewModel.Notification = notification;
            viewModel.FinishInteraction = (Action)(() => closed.TrySetResult(true));
            command.Execute(null);
            // WhenAny returns the closed task only if the dialog closed within 10 seconds;
            // otherwise the delay wins and Assert.Same fails instead of the test hanging.
            Assert.Same(closed.Task, await Task.WhenAny(closed.Task, Task.Delay(10000)));
            return notification;
        }

        [Fact]
        public async Task SentencePairAddedInTheDialogIsFoundBySearchInTheChosenLibrary()
        {
            await LoginAsync();
            // Single() below requires that exactly one library exists after this call.
            await ClientManager.Proxy.AddMemoryLibAsync(1);
            var lib = (await ClientManager.Proxy.GetMemoryLibsAsync()).Single();
            // What choosing the library in the memory list leaves for the dialog (MemoryCommonAction).
            CacheService.Current.MemoryLib = new ExtendMenuInfoVModel { Tag = lib.Id, Name = lib.Name };
            var dialog = new AddSentencePairViewModel
            {
                SourceLangCBModel = new MenuInfoVModel { Tag = "zs" },
                TargetLangCBModel = new MenuInfoVModel { Tag = "en" },
                SourceText = "早上好",
                TargetText = "Good morning",
            };

            Assert.True((await ConfirmAsync(dialog, dialog.OKCommand)).Confirmed);

            // "morning" is only part of the target text, so the match must come from the search;
            // start 0 and size 10 ask for the first page.
            var found = await ClientManager.Proxy.GetMemoryItemsAsync(lib.Id, "morning", null, null, null, null, 0, 10, null);
            // The tuple checks the source text and both language types in one assertion.
            Assert.Equal(("早上好", LanguageType.zs, LanguageType.en), (found.Result.Single().SrcContent, found.Result.Single().SrcLanguageType, found.Result.Single().TgtLanguageType));
            // One zs→en direction with count 1 shows the library's direction totals counted the
            // single added pair.
            var direction = (await ClientManager.Proxy.GetMemoryLibsAsync()).Single().Directions.Single();
            Assert.Equal((LanguageType.zs, LanguageType.en, 1), (direction.SrcLanguageType, direction.TgtLanguageType, direction.Count));
        }

        [Fact]
        public async Task FileLibrariesAreListedAndADeletedOneIsGone()
        {
            await LoginAsync();
            foreach (var name in new[] { "a.txt", "b.txt" })
            {
                var src = Path.Combine(Dir, name);
                File.WriteAllText(src, "一");
                // Each translated file is expected to leave one file-library entry, giving a
                // TotalCount of 2 for the two files.
                await ClientManager.MergeTranslateFileAsync(Guid.NewGuid(), false, src, Path.Combine(Dir, "out"), TgtFileTypeForPdfOrImage.Auto, LanguageType.zs, LanguageType.en);
            }
            var listed = await ClientManager.Proxy.GetFileLibsAsync(null, null, 0, 10, true, null, null, null);
            Assert.Equal(2, listed.TotalCount);

            // Only the first listed entry is deleted; the check below relies on the listing order
            // staying the same between the two calls.
            await ClientManager.Proxy.DeleteFileLibsAsync(new List<long> { listed.Result[0].Id });

            var left = await ClientManager.Proxy.GetFileLibsAsync(null, null, 0, 10, true, null, null, null);
            Assert.Equal(new[] { listed.Result[1].Id }, left.Result.Select(f => f.Id));
        }

        [Fact]
        public async Task ChatUrlNamesTheSignedInUserAndOthersAreRefused()
        {
            // The using block disposes the chat host even when an assertion fails.
            using (var chat = TranslationServer.Program.StartChat(0, Store))
            {
                var url = await ClientManager.CreateChatUrl(chat.BaseAddress, "alice", "secret1");

                Assert.StartsWith(chat.BaseAddress, url);
                Assert.EndsWith("user=alice", url);
                // A wrong password and a different valid account are both expected to be refused.
                await Assert.ThrowsAsync<AuthenticationException>(() => ClientManager.CreateChatUrl(chat.BaseAddress, "alice", "wrong"));
                await Assert.ThrowsAsync<AuthenticationException>(() => ClientManager.CreateChatUrl(chat.BaseAddress, "bob", "secret1"));
            }
        }

        [Fact]
        public async Task ChatAddressViewShowsTheFetchedChatUrl()
        {
            using (var chat = TranslationServer.Program.StartChat(0, Store))
            {
                await new LocalClientService().GetUserFlags();
                // What InitWebRequest makes from the ChatAddress setting when the view loads.
                typeof(ChatAddressViewModel).GetField("WebAppClient", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, new ChatUrlClient.WebAppClient(chat.BaseAddress, "alice", "secret1"));
                var view = new ChatAddressViewModel();

                await view.GetUrls();

                Assert.EndsWith("user=alice", view.MyUrl);
                // Both addresses are for the same signed-in user, so they must match.
                Assert.Equal(view.MyUrl, view.YourUrl);
            }
        }

        [Fact]
        public async Task WrongCurrentPasswordIsRefusedAndNothingChanges()
        {
            await LoginAsync();
            var dialog = new PasswordViewModel { OldPassword = "wrong1", NewPassword = "better2", EnsurePassword = "better2" };

            // Any exception type counts as the refusal.
            await Assert.ThrowsAnyAsync<Exception>(() => dialog.ModifyPasswordAsync());

            Assert.Equal("secret1", CacheService.Current.User.Password);
            // Signing in again after closing confirms the server still accepts the old password.
            ClientManager.Close();
            await LoginAsync();
        }

        [Fact]
        public async Task LanguagePairDialogKeepsTwelveLanguagesAndSavesTheChosenOnes()
        {
            var client = new LocalClientService();
            var all = await client.GetAllFlags();
            var mine = await client.GetUserFlags();
            // What the dialog shows when it opens (InitData, without the display names).
            all.ForEach(f =>
            {
                f.IsSelected = mine.Any(m => m.LangCode == f.LangCode);
                f.IsSourceLang = mine.Any(m => m.LangCode == f.LangCode && m.IsSourceLang);
                f.IsTargetLang = mine.Any(m => m.LangCode == f.LangCode && m.IsTargetLang);
            });
            var dialog = new SetLangViewModel { FlagLists = new ObservableCollection<FlagInfoVModel>(all.Select(FlagInfoMapper.MapEntityToVModel)) };
            // The test assumes at least one flag starts unselected.
            var added = dialog.FlagLists.First(f => !f.IsSelected);

            added.IsSelected = true;
            // IsSelected is set before the command runs, the way a checkbox binding would leave
            // it.
            dialog.CheckedCommand.Execute(added);

            // The count stays at 12 after one more is checked, so the command must drop some other
            // flag, but neither the newly added flag nor the source or target flag.
            Assert.Equal(12, dialog.FlagLists.Count(f => f.IsSelected));
            Assert.True(added.IsSelected);
            Assert.True(dialog.FlagLists.Single(f => f.IsSourceLang).IsSelected);
            Assert.True(dialog.FlagLists.Single(f => f.IsTargetLang).IsSelected);

            var result = await ConfirmAsync(dialog, dialog.OKCommand);

            Assert.True(result.Confirmed);
            // Both sides are sorted because the saved order need not match the order of the list.
            var saved = (await new LocalClientService().GetUserFlags()).Select(f => f.LangCode).OrderBy(c => c).ToList();
            Assert.Equal(dialog.FlagLists.Where(f => f.IsSelected).Select(f => f.LangCode).OrderBy(c => c), saved);
            Assert.Contains(added.LangCode, saved);
        }
    }
}
