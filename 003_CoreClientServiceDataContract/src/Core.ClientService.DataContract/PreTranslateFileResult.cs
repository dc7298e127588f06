/*
 * Serializable pre-translation outcome holding only the split count.
 */
using System;

namespace Core.ClientService.DataContract
{
    [Serializable]
    public class PreTranslateFileResult
    {
        public int SplitCount { get; set; }
    }
}
