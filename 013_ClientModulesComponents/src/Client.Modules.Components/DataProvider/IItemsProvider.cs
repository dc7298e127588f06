/*
 * The contract AsyncVirtualizingCollection calls off the UI thread, for a total and for each page.
 */
using System.Collections.Generic;

namespace Client.Modules.Components.IDataProvider
{
    /// <summary>
    /// 分页取数据：总数与指定范围
    /// </summary>
    public interface IItemsProvider<T>
    {
        int FetchCount();

        IList<T> FetchRange(int startIndex, int count);
    }
}
