using Prism.Events;
using System.Collections.Generic;

namespace Client.Common.Prism
{
    /// <summary>
    /// The list is passed by ref so that a null list is created here and stored back in the
    /// caller's variable.
    /// </summary>
    public static class MessageEventExtessions
    {
        /// <summary>
        /// 将订阅加入ViewModel的SubscriptionTokens，卸载时一并取消
        /// </summary>
        public static void Register(this SubscriptionToken token, ref List<SubscriptionToken> tokens)
        {
            (tokens ?? (tokens = new List<SubscriptionToken>())).Add(token);
        }
    }
}
