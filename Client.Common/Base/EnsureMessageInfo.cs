/*
 * Data object published under "ShowEnsureMessageInfo" by MessageBase.Info(message, action,
 * messageType).
 */
using System;

namespace Client.Common.Base
{
    /// <summary>
    /// "ShowEnsureMessageInfo"消息的数据
    /// </summary>
    public class EnsureMessageInfo
    {
        public string Message { get; set; }

        public Action Action { get; set; }

        public MessageType MessageType { get; set; }
    }
}
