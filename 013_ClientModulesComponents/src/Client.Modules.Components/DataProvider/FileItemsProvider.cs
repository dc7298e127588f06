/*
 * Pages an in-memory list of MFModel rows; a null list is treated as empty.
 */
using Client.Modules.Components.IDataProvider;
using Client.Service.LocalService;
using System.Collections.Generic;
using System.Linq;

namespace Client.Modules.Components.ItemsProvider
{
    /// <summary>
    /// 文件句对的分页数据源
    /// </summary>
    public class FileItemsProvider : IItemsProvider<MFModel>
    {
        private readonly IList<MFModel> _items;

        public FileItemsProvider(IList<MFModel> items)
        {
            _items = items ?? new List<MFModel>();
        }

        public int FetchCount()
        {
            return _items.Count;
        }

        public IList<MFModel> FetchRange(int startIndex, int count)
        {
            // Returns a copy of the slice, which is short or empty past the end: for example, 450
            // items with start 400 and count 200 give 50.
            return _items.Skip(startIndex).Take(count).ToList();
        }
    }
}
