// Stand-in for the TELBEZO translation server: the state it keeps while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.ClientService.DataContract;
using Core.ClientService.Model;
using Core.Model;

namespace TranslationServer
{
    public class User
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public UserEncryptionType Encryption { get; set; } = UserEncryptionType.Password;
        public int RemainWords { get; set; }
        public DateTimeOffset? DateDue { get; set; }
        public string Language { get; set; }
        internal List<MemoryLibData> MemoryLibs { get; } = new List<MemoryLibData>();
        internal List<FileLibData> FileLibs { get; } = new List<FileLibData>();
    }

    internal class Session
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public bool LoggedIn { get; set; }
        public bool LoggedInElsewhere { get; set; }
    }

    internal class MemoryLibData
    {
        public long Id { get; set; }
        public int DomainId { get; set; }
        public string Name { get; set; }
        public List<MemoryItem> Items { get; } = new List<MemoryItem>();
    }

    internal class FileLibData
    {
        public Core.ClientService.Model.File File { get; set; }
        public string Extension { get; set; }
        public byte[] Source { get; set; }
        public List<FileItem> Items { get; set; }
    }

    internal class Job
    {
        public PreTranslateFileParam Param { get; set; }
        public byte[] Source { get; set; }
        public FileResultData Translated { get; set; }
    }

    internal class FileResultData
    {
        public string TgtFileName { get; set; }
        public byte[] Content { get; set; }
    }

    public class Store
    {
        private long _nextId;

        internal readonly object Lock = new object();
        internal readonly Dictionary<string, User> Users = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<Guid, Session> Sessions = new Dictionary<Guid, Session>();
        internal readonly Dictionary<Guid, Job> Jobs = new Dictionary<Guid, Job>();

        internal readonly List<Domain> Domains = new List<Domain>
        {
            new Domain { Id = 1, Content = "通用", Depth = 0 },
            new Domain { Id = 2, Content = "金融", Depth = 0 },
            new Domain { Id = 3, Content = "法律合同", Depth = 0 },
            new Domain { Id = 4, Content = "生物医药", Depth = 0 },
            new Domain { Id = 5, Content = "专利", Depth = 0 },
        };

        public void AddUser(User user) => Users[user.Name] = user;

        /// <summary>
        /// Each line: name password [Password|Dongle|MachineCode] [remain words] [due date yyyy-MM-dd]
        /// </summary>
        public static Store FromUsersFile(string path)
        {
            var store = new Store();
            foreach (var line in System.IO.File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                store.AddUser(new User
                {
                    Name = parts[0],
                    Password = parts.Length > 1 ? parts[1] : string.Empty,
                    Encryption = parts.Length > 2 ? (UserEncryptionType)Enum.Parse(typeof(UserEncryptionType), parts[2]) : UserEncryptionType.Password,
                    RemainWords = parts.Length > 3 ? int.Parse(parts[3]) : 1000000,
                    DateDue = parts.Length > 4 ? DateTimeOffset.Parse(parts[4]) : (DateTimeOffset?)null,
                });
            }
            return store;
        }

        internal long NextId() => ++_nextId;
    }
}
