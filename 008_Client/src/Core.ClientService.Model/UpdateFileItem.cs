/*
 * Serializable update that carries only an item Id and its new target text.
 */
using System;

namespace Core.ClientService.Model
{
    [Serializable]
    public class UpdateFileItem
    {
        public long Id { get; set; }

        public string TgtContent { get; set; }
    }
}
