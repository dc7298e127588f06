// Stand-in for the maker's Lib.Base: event arguments carrying one value.
using System;

namespace Lib.Base
{
    public class EventArgsT<T> : EventArgs
    {
        public EventArgsT(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
