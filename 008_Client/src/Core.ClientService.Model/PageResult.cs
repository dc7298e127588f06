/*
 * Generic serializable wrapper that pairs a list of T items with an integer TotalCount.
 */
using System;
using System.Collections.Generic;

namespace Core.ClientService.Model
{
    [Serializable]
    public class PageResult<T>
    {
        public IList<T> Result { get; set; }

        public int TotalCount { get; set; }
    }
}
