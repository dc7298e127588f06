/*
 * Each database is one JSON file: an object whose properties are table names, each holding an
 * array of two-element [key, value] arrays. Every read loads and parses the whole file, and every
 * change loads it, edits the row list and writes the whole file back, all under one static lock,
 * so calls within this process never interleave. Methods without ByNewDB use the path set by
 * SetString; the ByNewDB ones resolve a name or path through NewDB.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Client.Service.StaticService
{
    /// <summary>
    /// The client's local storage: named databases (.dbl files) under the edition's folder, each holding
    /// named tables of key → value rows, written to disk on every change.
    /// The current database is {ProjectName}{version}_{DomainType}.dbl; each running client also keeps a
    /// database of its own (its process info) in the Process folder.
    /// </summary>
    public static class STSHelper
    {
        /// <summary>
        /// One lock covers all files, so a read of one database waits for a write to another.
        /// </summary>
        private static readonly object Sync = new object();

        /// <summary>
        /// The path of the current database.
        /// </summary>
        public static string DataBase { get; private set; }

        public static void SetString(string version, DomainType domainType, string domainPathUnique)
        {
            // For example, ProjectName "App" and version "2" give App2_{domainType}.dbl in the DB
            // folder. SetString must run before any method that uses DataBase.
            DataBase = Path.Combine(Folder(domainPathUnique, "DB"), CacheService.Current.ProjectName + version + "_" + domainType + ".dbl");
            Directory.CreateDirectory(Path.GetDirectoryName(DataBase));
        }

        public static bool NeedClearSTSDB()
        {
            // Reads the value of the first row in STSVersion, whatever its key. A missing file or
            // table gives null, which differs from any non-null Version, so a fresh install also
            // reports that a clear is needed.
            return FindRecord("STSVersion", (string k, string v) => true) != CacheService.Current.Version;
        }

        public static void SetVersionInfo()
        {
            // The value is stored under key "Version"; NeedClearSTSDB ignores the key and reads
            // the first row.
            SetRow("STSVersion", "Version", CacheService.Current.Version);
        }

        /// <summary>
        /// Deletes every database of the edition.
        /// </summary>
        public static void ClearSTSDB(string domainPathUnique)
        {
            lock (Sync)
            {
                string dir = Folder(domainPathUnique, "DB");
                if (Directory.Exists(dir))
                {
                    // Only the .dbl files in the DB folder are deleted; the Process folder is left
                    // as it is.
                    Directory.GetFiles(dir, "*.dbl").ToList().ForEach(File.Delete);
                }
            }
        }

        /// <summary>
        /// The path of a new database of this process, named <paramref name="name"/>.
        /// </summary>
        public static string SetNewString(string name, DomainType domainType, string domainPathUnique)
        {
            // The path is {LocalApplicationData}/{domainPathUnique}/Process/{name}.dbl.
            return Path.Combine(Folder(domainPathUnique, "Process"), name + ".dbl");
        }

        public static (string Path, string Version)[] GetProcessDBNames(string domainPathUnique)
        {
            string dir = Folder(domainPathUnique, "Process");
            // Each tuple is (full path, file name without .dbl); a missing Process folder gives an
            // empty array.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.dbl").Select(f => (f, Path.GetFileNameWithoutExtension(f))).ToArray() : new (string, string)[0];
        }

        public static void DeleteDomainDB(string path)
        {
            lock (Sync)
            {
                // A bare name resolves to the current edition's Process folder; File.Delete does
                // nothing when the file is absent.
                File.Delete(NewDB(path));
            }
        }

        public static void SetRowByNewDB<K, V>(string db, string table, K key, V value) => Change(NewDB(db), table, rows => Upsert(rows, key, value));

        public static V FindRecordByNewDB<K, V>(string db, string table, Func<K, V, bool> predicate) => Find(NewDB(db), table, predicate).FirstOrDefault();

        public static IEnumerable<V> FindAllRecordsByNewDB<K, V>(string db, string table, Func<K, V, bool> predicate) => Find(NewDB(db), table, predicate);

        /// <summary>
        /// Removes every row whose key matches, including all the rows SetRows added for that key.
        /// </summary>
        public static void DeleteRowByNewDB<K, V>(string db, string table, K key) => Change(NewDB(db), table, rows => rows.RemoveAll(r => Same(r[0], key)));

        /// <summary>
        /// Returns true once the file is saved. Unparsable JSON throws STSDBException, and an
        /// IOException while writing throws STSDBMessageException.
        /// </summary>
        public static bool SetRow<K, V>(string table, K key, V value) => Change(DataBase, table, rows => Upsert(rows, key, value));

        public static void AddRow<K, V>(string table, KeyValuePair<K, V> row) => SetRow(table, row.Key, row.Value);

        /// <summary>
        /// Replaces the rows of <paramref name="key"/> by one row for each value.
        /// </summary>
        public static bool SetRows<K, V>(string table, K key, V[] values) => Change(DataBase, table, rows =>
        {
            rows.RemoveAll(r => Same(r[0], key));
            // Unlike Upsert, this allows several rows per key: values [a, b] for key k become rows
            // [k, a] and [k, b], while an empty array just removes k.
            rows.AddRange(values.Select(v => new JArray(Token(key), Token(v))));
        });

        /// <summary>
        /// All items are applied in one load and save; a key repeated in items ends with its last
        /// value.
        /// </summary>
        public static void UpdateRows<K, V>(string table, List<KeyValuePair<K, V>> items) => Change(DataBase, table, rows => items.ForEach(i => Upsert(rows, i.Key, i.Value)));

        /// <summary>
        /// Returns default(V) when no row matches.
        /// </summary>
        public static V FindRecord<K, V>(string table, Func<K, V, bool> predicate) => Find(DataBase, table, predicate).FirstOrDefault();

        public static IEnumerable<V> FindRecords<K, V>(string table, Func<K, V, bool> predicate) => Find(DataBase, table, predicate);

        public static IEnumerable<V> FindAllRecords<K, V>(string table, Func<K, V, bool> predicate) => Find(DataBase, table, predicate);

        public static int GetCountShort<K, V>(string table, Func<K, V, bool> predicate) => Find(DataBase, table, predicate).Count();

        public static void DeleteRow<K, V>(string table, K key) => Change(DataBase, table, rows => rows.RemoveAll(r => Same(r[0], key)));

        public static void DeleteRows<K, V>(string table, IEnumerable<K> keys) => Change(DataBase, table, rows => rows.RemoveAll(r => keys.Any(k => Same(r[0], k))));

        /// <summary>
        /// Each row is deserialized to K and V before the predicate sees it.
        /// </summary>
        public static void DeleteRows<K, V>(string table, Func<K, V, bool> predicate) => Change(DataBase, table, rows => rows.RemoveAll(r => predicate(r[0].ToObject<K>(), r[1].ToObject<V>())));

        public static void DeleteTable(string table)
        {
            lock (Sync)
            {
                JObject db = Load(DataBase);
                // Removing a table that is not there is harmless, and the file is still written.
                db.Remove(table);
                Save(DataBase, db);
            }
        }

        private static string Folder(string domainPathUnique, string kind)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), domainPathUnique, kind);
        }

        private static string NewDB(string db)
        {
            // A rooted path is used as given; anything else is treated as a name under the current
            // edition's Process folder.
            return Path.IsPathRooted(db) ? db : SetNewString(db, CacheService.Current.DomainType, CacheService.Current.DomainPathUnique);
        }

        /// <summary>
        /// Null becomes a JSON null, so null keys and values can be stored.
        /// </summary>
        private static JToken Token(object value) => value == null ? JValue.CreateNull() : JToken.FromObject(value);

        /// <summary>
        /// Keys are compared by their JSON form, not with the key type's Equals.
        /// </summary>
        private static bool Same(JToken stored, object key) => JToken.DeepEquals(stored, Token(key));

        private static void Upsert<K, V>(List<JArray> rows, K key, V value)
        {
            rows.RemoveAll(r => Same(r[0], key));
            // The old row is removed and the new one appended, so an updated key moves to the end
            // of its table: setting a, then b, then a again leaves the order b, a.
            rows.Add(new JArray(Token(key), Token(value)));
        }

        private static List<V> Find<K, V>(string path, string table, Func<K, V, bool> predicate)
        {
            lock (Sync)
            {
                // A missing file or table reads as no rows.
                var rows = Load(path)[table] as JArray ?? new JArray();
                // A null predicate keeps every row. The list is built inside the lock, so later
                // file changes do not alter it.
                return rows.Select(r => (Key: r[0].ToObject<K>(), Value: r[1].ToObject<V>()))
                    .Where(r => predicate == null || predicate(r.Key, r.Value))
                    .Select(r => r.Value).ToList();
            }
        }

        private static bool Change(string path, string table, Action<List<JArray>> change)
        {
            lock (Sync)
            {
                JObject db = Load(path);
                // Rows must be arrays; Cast throws if a table holds anything else.
                var rows = (db[table] as JArray ?? new JArray()).Cast<JArray>().ToList();
                change(rows);
                // The table is written back even when the change left it empty, so the table name
                // stays with an empty array.
                db[table] = new JArray(rows);
                Save(path, db);
                return true;
            }
        }

        private static JObject Load(string path)
        {
            // A missing file reads as an empty database, and the first Save creates it.
            if (!File.Exists(path))
            {
                return new JObject();
            }

            try
            {
                return JObject.Parse(File.ReadAllText(path));
            }
            catch (JsonException ex)
            {
                throw new STSDBException(path, ex);
            }
        }

        private static void Save(string path, JObject db)
        {
            try
            {
                // The folder is created first so the first write to a new database succeeds.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, db.ToString(Formatting.None));
            }
            catch (IOException ex)
            {
                throw new STSDBMessageException(ex.Message, ex);
            }
        }
    }
}
