/*
 * Serializable source-to-target language pair with an integer Count, used as the entry type of
 * MemoryLib.Directions.
 */
using Core.Model;
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class TranslateDirection
    {
        public LanguageType SrcLanguageType { get; set; }

        public LanguageType TgtLanguageType { get; set; }

        public int Count { get; set; }
    }
}
