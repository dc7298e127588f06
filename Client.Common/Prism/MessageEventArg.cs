/*
 * Immutable pair of a message name and its data, both set once in the constructor.
 */
namespace Client.Common.Prism
{
    /// <summary>
    /// 消息：名称及其数据
    /// </summary>
    public class MessageEventArg
    {
        public MessageEventArg(string messageName, object messageData)
        {
            MessageName = messageName;
            MessageData = messageData;
        }

        public string MessageName { get; }

        /// <summary>
        /// Typed as object; each receiver casts it to whatever its sender published.
        /// </summary>
        public object MessageData { get; }
    }
}
