/*
 * Serves a read-only list whose count and pages are fetched lazily. A first read of Count, or of
 * any index in an unloaded page, returns 0 or default and starts a background fetch through the
 * IItemsProvider. When the fetch ends, its result is stored, and PropertyChanged plus a Reset
 * CollectionChanged are raised on the context captured at construction, so a bound view reads
 * again. _pages and _count are guarded by locking _pages.
 */
using Client.Modules.Components.IDataProvider;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Client.Modules.Components.DataProvider
{
    /// <summary>
    /// 虚拟化集合：总数与每一页在首次访问时经数据源异步取得，取到后在创建时的同步上下文中通知界面刷新
    /// </summary>
    public class AsyncVirtualizingCollection<T> : IList<T>, IList, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Captured at construction; build the collection on the UI thread so notifications are
        /// raised there.
        /// </summary>
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly Dictionary<int, IList<T>> _pages = new Dictionary<int, IList<T>>();
        /// <summary>
        /// -1 means the count has not been asked for; it becomes 0 while loading, then the fetched
        /// value.
        /// </summary>
        private int _count = -1;
        /// <summary>
        /// Counts fetches in flight; IsLoading is true while any is running.
        /// </summary>
        private int _loading;

        public AsyncVirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize = 200)
        {
            ItemsProvider = itemsProvider;
            PageSize = pageSize;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public IItemsProvider<T> ItemsProvider { get; }

        public int PageSize { get; }

        public bool IsLoading => _loading > 0;

        public int Count
        {
            get
            {
                lock (_pages)
                {
                    if (_count >= 0) return _count;
                    // Set to 0 inside the lock so a second read does not start another count
                    // fetch.
                    _count = 0;
                }
                Load(() => ItemsProvider.FetchCount(), count => _count = count);
                return 0;
            }
        }

        public T this[int index]
        {
            get
            {
                // For example, PageSize 200 and index 450 give page 2 and offset 50, fetched as
                // the range 400–599.
                int page = index / PageSize;
                lock (_pages)
                {
                    if (_pages.TryGetValue(page, out var items))
                    {
                        int offset = index % PageSize;
                        // A page still loading is null, and a short last page may have fewer
                        // items, so both cases give default(T).
                        return items != null && offset < items.Count ? items[offset] : default(T);
                    }
                    // Marks the page as requested so later reads do not fetch it again; if the
                    // fetch fails, the page stays null.
                    _pages[page] = null;
                }
                Load(() => ItemsProvider.FetchRange(page * PageSize, PageSize), items => _pages[page] = items);
                return default(T);
            }
            set { throw new NotSupportedException(); }
        }

        private void Load<TResult>(Func<TResult> fetch, Action<TResult> store)
        {
            Interlocked.Increment(ref _loading);
            OnPropertyChanged("IsLoading");
            // ContinueWith runs whether the fetch succeeded or not, so the loading counter always
            // drops and views are always told to refresh.
            Task.Run(fetch).ContinueWith(t => Post(() =>
            {
                // A faulted or cancelled fetch stores nothing, leaving the count at 0 or the page
                // at null.
                if (t.Status == TaskStatus.RanToCompletion)
                {
                    lock (_pages)
                    {
                        store(t.Result);
                    }
                }
                Interlocked.Decrement(ref _loading);
                OnPropertyChanged("IsLoading");
                OnPropertyChanged("Count");
                CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }));
        }

        private void Post(Action action)
        {
            // Without a captured context, the work runs on the continuation's thread.
            if (_context != null) _context.Post(_ => action(), null);
            else action();
        }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Count is read on each step, and unloaded items come back as default while their
            // pages load.
            for (int i = 0; i < Count; i++) yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int IndexOf(T item)
        {
            lock (_pages)
            {
                // Only loaded pages are searched, so an item in a page not yet fetched gives -1.
                foreach (var page in _pages.Where(p => p.Value != null))
                {
                    int i = page.Value.IndexOf(item);
                    if (i >= 0) return page.Key * PageSize + i;
                }
            }
            return -1;
        }

        public bool Contains(T item) => IndexOf(item) >= 0;

        public void CopyTo(T[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++) array[arrayIndex + i] = this[i];
        }

        public bool IsReadOnly => true;

        public bool IsFixedSize => false;

        public object SyncRoot => this;

        public bool IsSynchronized => false;

        object IList.this[int index] { get => this[index]; set => throw new NotSupportedException(); }

        int IList.IndexOf(object value) => value is T item ? IndexOf(item) : -1;

        bool IList.Contains(object value) => value is T item && Contains(item);

        void ICollection.CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++) array.SetValue(this[i], index + i);
        }

        public void Add(T item) => throw new NotSupportedException();

        int IList.Add(object value) => throw new NotSupportedException();

        public void Insert(int index, T item) => throw new NotSupportedException();

        void IList.Insert(int index, object value) => throw new NotSupportedException();

        public bool Remove(T item) => throw new NotSupportedException();

        void IList.Remove(object value) => throw new NotSupportedException();

        public void RemoveAt(int index) => throw new NotSupportedException();

        public void Clear() => throw new NotSupportedException();
    }
}
