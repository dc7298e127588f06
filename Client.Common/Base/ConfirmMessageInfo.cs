/*
 * Data object built by MessageBase's Confirm, ConfirmSepical and ConfirmCustom helpers and
 * published under the "ConfirmMessageInfo" name.
 */
using System;

namespace Client.Common.Base
{
    /// <summary>
    /// "ConfirmMessageInfo"消息的数据
    /// </summary>
    public class ConfirmMessageInfo
    {
        public string Message { get; set; }

        public Action Action { get; set; }

        public Action FalseAction { get; set; }

        public bool IsSepical { get; set; }

        public bool IsCustom { get; set; }

        /// <summary>
        /// OkContent and CancelContent are filled only by ConfirmCustom; the other helpers leave
        /// them null.
        /// </summary>
        public string OkContent { get; set; }

        public string CancelContent { get; set; }

        /// <summary>
        /// 关闭窗口时执行FalseAction
        /// </summary>
        public bool FalseActionWhenClose { get; set; }

        public Action CloseAction { get; set; }
    }
}
