using Client.EntityModels.Login;
using Client.Service.StaticService;
using Client.Service.WcfService;
using Domain = Core.ClientService.Model.Domain;
using Core.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Client.Tests
{
    // LocalClientService as the view models use it.
    [Collection("Client state")]
    public class LocalClientServiceTests : ClientStateTest
    {
        [Fact]
        public void UserConfigurationIsReadBackAfterRestart()
        {
            // Saved as "Alice", yet the lookup below sees "alice": the stored name is lowercased
            // while UserName keeps its case.
            new LocalClientService().SetUserConfiguration("Alice", new UserConfiguration { UserName = "Alice", ThemeName = "Sketch", ColorName = "Red", Flags = new List<string> { "zs", "en" } });

            // Reopens the database, so the values come from storage rather than from memory.
            Restart();
            var client = new LocalClientService();
            var config = client.GetUserConfiguration((name, c) => name == "alice");

            Assert.Equal(("Alice", "Sketch", "Red"), (config.UserName, config.ThemeName, config.ColorName));
            Assert.Equal(new[] { "zs", "en" }, config.Flags);
            // The database sits under Dir, in a folder named after the project and the domain
            // type.
            Assert.StartsWith(Path.Combine(Dir, "TELBEZO_Normal"), STSHelper.DataBase);
            Assert.Null(client.GetUserConfiguration((name, c) => name == "bob"));
        }

        [Fact]
        public void FirstStartOnAnEmptyFolderReadsItsLocalData()
        {
            // As the login view's LoadedAction reads it where the client has never run: no database, no user yet.
            var client = new LocalClientService();

            // false where the client has never run, and this also turns the guide on.
            Assert.False(client.InitLocalDataBase());
            Assert.True(CacheService.Current.IsShowGuide);
            Assert.Null(client.GetUserConfiguration((name, c) => c.RecentLogin));
        }

        [Fact]
        public async Task DefaultFlagsUntilTheUserSavesHisOwn()
        {
            var client = new LocalClientService();
            var defaults = await client.GetUserFlags();

            Assert.Equal(12, defaults.Count);
            Assert.Equal("ko", defaults.Single(f => f.IsSourceLang).LangCode);
            Assert.Equal("en", defaults.Single(f => f.IsTargetLang).LangCode);
            Assert.DoesNotContain(defaults, f => f.LangCode == "ug" || f.LangCode == "undefined");

            // Makes zs the only source language before saving.
            defaults.ForEach(f => f.IsSourceLang = f.LangCode == "zs");
            await client.SaveUserFlags(defaults);

            Restart();
            var saved = await new LocalClientService().GetUserFlags();
            Assert.Equal("zs", saved.Single(f => f.IsSourceLang).LangCode);
            // Saving also refreshes the cached flags, not only the database.
            Assert.Equal("zs", CacheService.Current.Flags.Single(f => f.IsSourceLang).LangCode);
        }

        [Fact]
        public void AnUpdateTakesTheConfigurationOfTheNewestOldDataBase()
        {
            // The databases that two earlier versions left, before this version has opened its own.
            string dbDir = Path.GetDirectoryName(STSHelper.DataBase);
            foreach (var version in new[] { "9.0.0.0", "10.0.0.0" })
            {
                // Written before this version's own database is opened, one file per older
                // version.
                STSHelper.SetRowByNewDB(Path.Combine(dbDir, "TELBEZO" + version + "_Normal.dbl"), "ConfigJson", "ConfigJson", "config of " + version);
            }

            var config = new LocalClientService().GetConfigJson();

            Assert.Equal("config of 10.0.0.0", config.UserConfiguration);
            Assert.Equal(Path.Combine(dbDir, "TELBEZO10.0.0.0_Normal.dbl"), config.DBPath);
        }

        [Fact]
        public void ProcessInfoIsSavedListedAndCleanedOnExit()
        {
            var client = new LocalClientService();
            int pid = Process.GetCurrentProcess().Id;
            client.SaveProcessInfo();
            // A database for process 999999, standing for a process that no longer runs.
            STSHelper.SetRowByNewDB("Normal_999999", "TELBEZOProcessInfos", 999999, new ProcessInfo { ID = 999999 });

            var mine = STSHelper.GetProcessDBNames(CacheService.Current.DomainPathUnique).Single(db => db.Path.EndsWith("Normal_" + pid + ".dbl")).Path;
            Assert.Equal(pid, client.GetAllTELBEZOProcessInfos(mine).Single().ID);

            // On exit: the database of a process that no longer runs goes, this process's is handed back.
            Assert.Equal(mine, client.HandleCloseCTCS());
            // Only this process's database is left after the cleanup.
            Assert.Equal(new[] { mine }, STSHelper.GetProcessDBNames(CacheService.Current.DomainPathUnique).Select(db => db.Path));

            client.DeleteProcessInfo(pid);
            Assert.Empty(client.GetAllTELBEZOProcessInfos(mine));
            // Deleting it leaves no process database at all.
            STSHelper.DeleteDomainDB(mine);
            Assert.Empty(STSHelper.GetProcessDBNames(CacheService.Current.DomainPathUnique));
        }

        [Fact]
        public async Task DomainsFromTheServerBecomeTheDomainMenu()
        {
            StartServer();
            await LoginAsync();
            var client = new LocalClientService();

            var domains = await client.GetAllDomains();
            var menu = await client.GetDomains();

            // The menu carries each domain's Content and Id as its Name and ID, in the same order.
            Assert.Equal(domains.Select(d => (d.Content, d.Id)), menu.Select(m => (m.Name, m.ID)));
            Assert.Contains(menu, m => m.Name == "金融");
        }

        [Fact]
        public async Task DomainVersionIsTheOneOfTheAskedDomainType()
        {
            var client = new LocalClientService();
            // Only a Ug version is stored.
            await client.UpdateAppointUserDomainVersions("alice", new ExtendInfo { DVersionToGuids = { ["Ug"] = 7 } });
            CacheService.Current.AllDomains = new List<Domain> { new Domain { Id = 3, Content = "法律合同" } };

            // For Normal the answer is 3, the Id of the one domain in AllDomains, while Ug gives
            // the stored 7.
            Assert.Equal(3, await client.GetUserDomainVersion("alice", DomainType.Normal));
            Assert.Equal(7, await client.GetUserDomainVersion("alice", DomainType.Ug));
        }

        [Fact]
        public async Task RememberedUserIsFoundOnlyWhenRemembered()
        {
            var client = new LocalClientService();
            // Nothing saved yet, so nothing is remembered.
            Assert.Null(await client.GetIsRemenbered());

            await client.UpdateUserInfo(new UserInfo { UserName = "alice", Password = "secret", IsRememberPw = false });
            // The user is saved, but with IsRememberPw false, so no user is returned.
            Assert.Null(await client.GetRemenberedUserInfo("alice"));

            await client.UpdateUserInfo(new UserInfo { UserName = "alice", Password = "secret", IsRememberPw = true });
            // Both the user's IsRememberPw and the config's IsRemembered are set before the reads
            // below.
            await client.UpdateUserConfig(new UserConfig { UserName = "alice", IsRemembered = true });
            Restart();
            Assert.Equal("secret", (await new LocalClientService().GetRemenberedUserInfo("alice")).Password);
            Assert.Equal("alice", (await new LocalClientService().GetIsRemenbered()).UserName);
        }

        [Fact]
        public void UnreadableDataBaseIsReported()
        {
            // Overwrites the database file with text that is not a database, so reading it must
            // throw STSDBException.
            File.WriteAllText(STSHelper.DataBase, "{ broken");

            Assert.Throws<STSDBException>(() => new LocalClientService().GetUserConfiguration());
        }
    }
}
