/*
 * Serializable summary of one stored file: its id, name, file type, creation time, source and
 * target language types, and a MemoryCount tally.
 */
using Core.Model;
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class File
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public FileType FileType { get; set; }

        public DateTimeOffset CreateTime { get; set; }

        public LanguageType SrcLanguageType { get; set; }

        public LanguageType TgtLanguageType { get; set; }

        public int MemoryCount { get; set; }
    }
}
