/*
 * Serializable machine identity (code, MAC, computer name) passed to LoginAsync. ToString joins
 * the three values with labels, and a null part prints as empty text.
 */
using System;

namespace Core.ClientService.DataContract
{
    /// <summary>
    /// 机器码
    /// </summary>
    [Serializable]
    public class MachineCode
    {
        public string Code { get; set; }

        public string Mac { get; set; }

        public string ComputerName { get; set; }

        public override string ToString()
        {
            return "Code:" + this.Code + ", Mac:" + this.Mac + ", ComputerName:" + this.ComputerName;
        }
    }
}
