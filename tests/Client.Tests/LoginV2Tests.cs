using Client.Common.Base;
using Client.Common.Prism;
using Client.Common.ViewModel;
using Client.Controls.Base;
using Client.EntityModels.Enums;
using Client.MapModels;
using Client.Modules.LoginV2.ViewModels;
using Client.Service.StaticService;
using Core.ClientService.Client;
using Core.ClientService.DataContract;
using Core.Model;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TranslationServer;
using Xunit;

namespace Client.Tests
{
    // The jobs of the login module (007) against the server stand-in on 127.0.0.1.
    // LoginViewModel cannot be made under Mono: its constructor reads LanguageManager (which loads a WPF resource dictionary)
    // through LocalClientService.GetUnLoginNotifyMenus, and its login path goes on to Application.Current. One layer down,
    // its login (ClientManager.LoginAsync) and language pair (LocalClientService.SaveUserFlags/GetUserFlags) are the paths
    // of ClientManagerTests and LocalClientServiceTests; the empty user name is refused in LoginAction itself.
    [Collection("Client state")]
    public class LoginV2Tests : ClientStateTest
    {
        private readonly List<MessageEventArg> _messages = new List<MessageEventArg>();
        private readonly SubscriptionToken _listening;

        public LoginV2Tests()
        {
            // Exact mode is set before the server starts. The translate test expects "你好" to come
            // back from memory as "Hello" and "未知", which has no entry, to come back as it was.
            CacheService.Current.TranslateMode = Client.Service.StaticService.TranslateMode.exactmode;
            StartServer();
            // Every message the view models post, in order (the views and other view models are not there).
            _listening = EventAggregatorHelper.EventAggregator.GetEvent<MessageEvent>().Subscribe(m => { lock (_messages) _messages.Add(m); }, ThreadOption.PublisherThread, true);
        }

        public override void Dispose()
        {
            // The subscription keeps its handler alive and the aggregator is static. Without
            // disposing it, later tests would go on adding to this instance's list.
            _listening.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Returns the data of every message with that name, in the order posted. The lock matters
        /// because the handler runs on whichever thread publishes.
        /// </summary>
        private List<object> Posted(string name)
        {
            lock (_messages) return _messages.Where(m => m.MessageName == name).Select(m => m.MessageData).ToList();
        }

        [Fact]
        public async Task DroppedTextFileIsTranslatedFromMemoryWithProgressAndComesBackAsATextFile()
        {
            await LoginAsync();
            await ClientManager.Proxy.AddMemoryLibAsync(1);
            var lib = (await ClientManager.Proxy.GetMemoryLibsAsync()).Single().Id;
            await ClientManager.Proxy.AddOrUpdateMemoryItemAsync(lib, LanguageType.zs, LanguageType.en, "你好", "Hello");
            var src = Path.Combine(Dir, "drop.txt");
            File.WriteAllLines(src, new[] { "你好", "未知" });
            // This is run in the test, not a dialog, so the view model is released in finally even
            // when the translation throws.
            var circle = new TranslateCircleViewModel();
            try
            {
                // What TranslateCircle.Init hands on from the drop (Login.HandleTrans): the file, a name beside it, the flags' pair.
                await circle.HandleTransAction(src, Path.Combine(Dir, "drop_zs_en.txt"), LanguageType.zs, LanguageType.en);
            }
            finally
            {
                circle.UnLoadedAction();
            }

            // Exactly one result name must be posted, and the file must land beside the source, in
            // Dir.
            var result = (string)Posted("UpdateTranslateFileName").Single();
            Assert.Equal(Dir, Path.GetDirectoryName(result));
            Assert.Equal(new[] { "Hello", "未知" }, File.ReadAllLines(result));
            // The status goes true, then false: started, then finished.
            Assert.Equal(new object[] { true, false }, Posted("UpdateTranslateStatus"));
            Assert.Equal(TransFileType.Txt, (TransFileType?)Posted("UpdateTranslateFileType").Single());
            // Progress data that does not parse as a number is skipped. The rest must never go
            // down and must end at 100.
            var percents = Posted("UpdateTranslatePercent").Select(p => double.TryParse(p.ToString(), out var v) ? v : (double?)null).Where(p => p != null).ToList();
            Assert.NotEmpty(percents);
            Assert.Equal(percents.OrderBy(p => p), percents);
            Assert.Equal(100, percents.Last());
            Assert.Single(Posted("PlaySound"));
            Assert.Equal(TransFileType.Txt, Assert.IsType<UILogedMenuModel>(circle.UIModel).FileType);
        }

        [Fact]
        public async Task FirstMemoryDialogListsTheServersDomainsAndCreatesALibraryInTheChosenOne()
        {
            await LoginAsync();
            var dialog = new FirstMemoryViewModel();
            try
            {
                await ChooseADomainAndConfirm(dialog);
            }
            finally
            {
                dialog.UnLoadedAction();
            }
            Assert.Equal("专利", (await ClientManager.Proxy.GetMemoryLibsAsync()).Single().Name);
            Assert.Single(Posted("UpdateMemoryLibs"));
        }

        private static async Task ChooseADomainAndConfirm(FirstMemoryViewModel dialog)
        {
            // The dialog counts as closed when it calls FinishInteraction.
            var closed = new TaskCompletionSource<bool>();
            var notification = new CallBackNotification { MessageTag = "FirstMemory" };
            dialog.Notification = notification;
            dialog.FinishInteraction = () => closed.TrySetResult(true);

            // What the dialog's window posts when it is loaded (PreCloseWindowBehavior, MessageTag "FirstMemory").
            MessageBase.NotifyObject("FirstMemoryLoaded", true);
            // Waits up to 100 × 100 ms = 10 s for the domains, which the dialog loads only after
            // the loaded message.
            for (int i = 0; i < 100 && dialog.DomainCBModels == null; i++)
            {
                await Task.Delay(100);
            }
            var domains = await ClientManager.Proxy.GetDomainsAsync();
            // The list must match the server's domains in order, with Content as Name and Id as
            // ID.
            Assert.Equal(domains.Select(d => (d.Content, d.Id)), dialog.DomainCBModels.Lists.Select(m => (m.Name, m.ID)));

            // The library test expects the last domain to be "专利".
            dialog.DomainCBModel = dialog.DomainCBModels.Lists.Last();
            dialog.OKCommand.Execute(null);

            // The 10 s bound makes a dialog that never closes fail the test instead of hanging it.
            Assert.Same(closed.Task, await Task.WhenAny(closed.Task, Task.Delay(10000)));
            Assert.True(notification.Confirmed);
        }
    }
}
