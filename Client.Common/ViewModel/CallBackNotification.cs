/*
 * Plain settable implementation of ICallBackNotification, handed to a dialog as input and read
 * back for its result.
 */
using System;
using System.Collections.Generic;

namespace Client.Common.ViewModel
{
    public class CallBackNotification : ICallBackNotification
    {
        public string Title { get; set; }

        public object Content { get; set; }

        public bool Confirmed { get; set; }

        public string MessageTag { get; set; }

        public object Para { get; set; }

        public IEnumerable<object> CallBackItems { get; set; }

        public Action Action { get; set; }
    }
}
