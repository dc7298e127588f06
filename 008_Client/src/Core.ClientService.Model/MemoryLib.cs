/*
 * Serializable named library whose Directions list holds TranslateDirection entries, each a
 * language pair with a count.
 */
using System;
using System.Collections.Generic;

namespace Core.ClientService.Model
{
    [Serializable]
    public class MemoryLib
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public List<TranslateDirection> Directions { get; set; }
    }
}
