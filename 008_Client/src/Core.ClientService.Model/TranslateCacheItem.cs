/*
 * Serializable record that pairs SrcContent and TgtConent with an integer Match and a translation
 * engine type.
 */
using Core.Model;
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class TranslateCacheItem
    {
        public string SrcContent { get; set; }

        public string TgtConent { get; set; }

        public int Match { get; set; }
        public TranslateEngineType EngineType { get; set; }
    }
}
