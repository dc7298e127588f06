using Client.Common.Base;
using Client.Common.ViewModel;
using Client.EntityModels.Login;
using Newtonsoft.Json.Linq;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// MessageBase and EventAggregatorHelper.EventAggregator are static, so these tests run in the
    /// serialized collection.
    /// </summary>
    [Collection("Client state")]
    public class CommonTests
    {
        [Fact]
        public void MessageReachesOnlyTheReceiversOfItsNameUntilTheyUnload()
        {
            var shown = new List<object>();
            var confirms = new List<object>();
            var viewModel = new ViewModelBase();
            // Two ways of subscribing, both owned by viewModel: through the static MessageReceiver
            // and through the view model's own method.
            MessageReceiver.MessageReceive(viewModel, "ShowMessageInfo", shown.Add);
            viewModel.MessageReceive("ConfirmMessageInfo", confirms.Add);

            MessageBase.Info("saved");
            MessageBase.Confirm("exit?", () => { }, () => { }, true);

            Assert.Equal(new object[] { "saved" }, shown);
            var confirm = Assert.IsType<ConfirmMessageInfo>(Assert.Single(confirms));
            Assert.Equal("exit?", confirm.Message);
            // The last argument given to Confirm comes back as FalseActionWhenClose.
            Assert.True(confirm.FalseActionWhenClose);

            // Unloading drops both subscriptions, so "again" is not delivered and shown keeps its
            // one entry.
            viewModel.UnLoadedAction();
            MessageBase.Info("again");
            Assert.Single(shown);
        }

        [Fact]
        public void NotifyCallBackRunsTheCallBackAfterTheReceivers()
        {
            var steps = new List<string>();
            var viewModel = new ViewModelBase();
            viewModel.MessageReceive("UpdateLangMenus", arg => steps.Add("received " + arg));

            MessageBase.NotifyCallBack("UpdateLangMenus", () => steps.Add("callback"), "en-US");
            // Unsubscribes so this receiver does not stay on the shared aggregator and see later
            // tests' messages.
            viewModel.UnLoadedAction();

            Assert.Equal(new[] { "received en-US", "callback" }, steps);
        }

        [Fact]
        public void MessageFromAnotherThreadIsHandedToTheUIContextTheAggregatorWasMadeOn()
        {
            // Both are shared by whatever runs next on this thread, so they are put back in the
            // finally block.
            var saved = (EventAggregatorHelper.EventAggregator, SynchronizationContext.Current);
            var ui = new QueuedContext();
            // Set before the aggregator is made, because the test expects delivery on the context
            // that was current when the aggregator was created.
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                // As the shell's Bootstrapper registers the aggregator made on the UI thread.
                EventAggregatorHelper.EventAggregator = new EventAggregator();
                var handled = new List<(object Data, SynchronizationContext Context)>();
                // No UnLoadedAction here: the aggregator holding this subscription is replaced in
                // the finally block.
                var viewModel = new ViewModelBase();
                viewModel.MessageReceive("UpdateTranslatePercent", arg => handled.Add((arg, SynchronizationContext.Current)));

                // Sent from the context's own thread, the message is handled at once and nothing
                // is posted.
                MessageBase.Notify("UpdateTranslatePercent", "10");
                Assert.Equal(new object[] { "10" }, handled.Select(h => h.Data));

                var worker = new Thread(() => MessageBase.Notify("UpdateTranslatePercent", "20"));
                worker.Start();
                worker.Join();
                // The worker's message was posted to ui and has not run yet, so only the first one
                // has been handled.
                Assert.Single(handled);
                ui.RunPosted();
                // handled[1] must carry ui as its context, which shows the handler ran through the
                // posted queue.
                Assert.Equal(("20", ui), (handled[1].Data, handled[1].Context));
            }
            finally
            {
                EventAggregatorHelper.EventAggregator = saved.EventAggregator;
                SynchronizationContext.SetSynchronizationContext(saved.Current);
            }
        }

        // Stands for the UI thread's dispatcher: what is posted to it waits until the test runs it.
        private class QueuedContext : SynchronizationContext
        {
            private readonly Queue<(SendOrPostCallback Callback, object State)> posted = new Queue<(SendOrPostCallback, object)>();

            /// <summary>
            /// Only Post is overridden. Send keeps the base behaviour, which runs the callback at
            /// once on the calling thread.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => posted.Enqueue((d, state));

            public void RunPosted()
            {
                // Loops until the queue is empty, so callbacks posted while another callback runs
                // are also run.
                while (posted.Count != 0)
                {
                    var (callback, state) = posted.Dequeue();
                    callback(state);
                }
            }
        }

        [Fact]
        public void RelayCommandCanExecuteFollowsItsCondition()
        {
            var allowed = false;
            var guarded = new RelayCommand(() => { }, () => allowed);
            Assert.False(guarded.CanExecute(null));
            allowed = true;
            Assert.True(guarded.CanExecute(null));
            // The one-argument constructor has no condition, so CanExecute is always true.
            Assert.True(new RelayCommand(parameter => { }).CanExecute(null));
        }

        [Fact]
        public async Task FailedRequestRunsItsFailActionAndRethrowsUnlessHandled()
        {
            var viewModel = new ViewModelBase();
            var error = new InvalidOperationException("server down");
            var failed = false;
            Exception handled = null;

            // The fail action runs and the same exception type still reaches the caller.
            await Assert.ThrowsAsync<InvalidOperationException>(() => viewModel.ExecuteRequestAsync(Task.FromException<int>(error), () => failed = true));
            Assert.True(failed);
            // With a handler the exception is not rethrown: the handler gets the same instance and
            // the result is default(int), 0.
            Assert.Equal(0, await viewModel.ExecuteRequestHandleAsync(Task.FromException<int>(error), e => handled = e));
            Assert.Same(error, handled);
        }

        [Fact]
        public void ExtendInfoIsReadBackByNameThroughTheAnonymousDefinition()
        {
            // Written as LocalClientService.SaveExtend does, read as LoginViewModel.GetExtendInfo does.
            var json = JsonHelper.SerializeObject(new { Version = "2.0.0.1", ShowAdorner = true, TranslateMode = DayOfWeek.Monday });
            // Only the names are compared against the JSON; the values here are not what is read
            // back.
            object define = new { Version = "", ShowAdorner = false, TranslateMode = DayOfWeek.Sunday };

            var info = (JObject)JsonHelper.DeserializeAnonymousType(json, define);

            Assert.Equal("2.0.0.1", ((JValue)info["Version"]).Value);
            Assert.Equal(true, ((JValue)info["ShowAdorner"]).Value);
            // Enum.Parse accepts the name or the number, so "Monday" and "1" both give Monday,
            // whichever form the JSON holds.
            Assert.Equal(DayOfWeek.Monday, Enum.Parse(typeof(DayOfWeek), ((JValue)info["TranslateMode"]).Value.ToString()));
            // A key missing from the JSON gives null from the JObject indexer, not an exception.
            Assert.Null(info["Missing"]);
        }

        [Fact]
        public void SavedConfigurationListComesBackUnderContent()
        {
            var json = JsonHelper.SerializeObject(new[] { new { UserName = "alice", ExtendInfo = "{\"Version\":\"2.0.0.0\"}" } });

            // A top-level array comes back as a list of dictionaries under the key "content".
            var configs = JsonToAnonymousObject.ToAnonymousDic(JsonHelper.DeserializeJsonToObject<object>(json))["content"] as List<Dictionary<string, object>>;
            // ExtendInfo is itself a JSON string inside the JSON, so it is parsed a second time.
            var extendInfo = JsonToAnonymousObject.ToAnonymousDic(JsonHelper.DeserializeJsonToObject<object>(configs[0]["ExtendInfo"].ToString()));

            Assert.Equal("alice", configs[0]["UserName"]);
            Assert.Equal("2.0.0.0", extendInfo["Version"]);
        }

        [Fact]
        public void CloneGivesAnIndependentCopy()
        {
            var users = new List<UserInfo> { new UserInfo { UserName = "alice", Password = "secret" } };

            var copy = users.Clone();
            // The element is changed after the clone, so the copy must hold copies of the
            // elements, not just a new list.
            users[0].UserName = "bob";

            Assert.Equal("alice", copy[0].UserName);
            Assert.Equal("secret", copy[0].Password);
        }
    }
}
