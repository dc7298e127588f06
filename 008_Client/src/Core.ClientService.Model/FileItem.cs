/*
 * Serializable text segment that pairs source and target content with their word counts, a
 * consumed-word count, the engine type and an integer Seq.
 */
using Core.Model;
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class FileItem
    {
        public long Id { get; set; }

        public string SrcContent { get; set; }

        public string TgtContent { get; set; }

        public int SrcWordsCount { get; set; }

        public int TgtWordsCount { get; set; }

        public int ConsumeWordsCount { get; set; }

        public TranslateEngineType EngineType { get; set; }

        public int Seq { get; set; }
    }
}
