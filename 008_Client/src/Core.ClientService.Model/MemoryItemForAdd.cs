/*
 * Serializable input pair with only source and target text, unlike MemoryItem, which has no id or
 * language types.
 */
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class MemoryItemForAdd
    {
        public string SrcContent { get; set; }

        public string TgtContent { get; set; }
    }
}
