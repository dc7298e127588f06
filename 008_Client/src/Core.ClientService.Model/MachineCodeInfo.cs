using Core.Model;
using System;

namespace Core.ClientService.Model
{
    /// <summary>
    /// Not marked [Serializable], unlike most models here. Name holds the user name per its
    /// comment, not a machine name.
    /// </summary>
    public class MachineCodeInfo
    {
        /// <summary>
        /// 机器码id
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 机器码
        /// </summary>
        public string MachineCode { get; set; }

        /// <summary>
        /// MAC地址
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public string MACAddress { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }
    }

}
