/*
 * Per-version lookup tables; both dictionaries start empty rather than null.
 */
using System.Collections.Generic;

namespace Client.EntityModels.Login
{
    public class ExtendInfo
    {
        /// <summary>
        /// 领域版本 -> 调色板
        /// </summary>
        public Dictionary<string, List<PaletteModel>> DVersionToThemes { get; set; } = new Dictionary<string, List<PaletteModel>>();
        /// <summary>
        /// 领域版本 -> 记忆库领域ID
        /// </summary>
        public Dictionary<string, int> DVersionToGuids { get; set; } = new Dictionary<string, int>();
    }
}
