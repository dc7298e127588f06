/*
 * Serializable stored text pair: source and target content with their language types, a numeric id
 * and a creation time.
 */
using Core.Model;
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class MemoryItem
    {
        public long Id { get; set; }

        public DateTimeOffset CreateTime { get; set; }

        public LanguageType SrcLanguageType { get; set; }

        public LanguageType TgtLanguageType { get; set; }

        public string SrcContent { get; set; }

        public string TgtContent { get; set; }
    }
}
