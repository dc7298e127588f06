/*
 * Contract for dialog notifications that return data. It extends Prism's IConfirmation with a tag,
 * an input parameter, result items and an action.
 */
using Prism.Interactivity.InteractionRequest;
using System;
using System.Collections.Generic;

namespace Client.Common.ViewModel
{
    /// <summary>
    /// 弹窗通知：标识弹窗的MessageTag、传入参数Para，弹窗返回的CallBackItems
    /// </summary>
    public interface ICallBackNotification : IConfirmation
    {
        string MessageTag { get; set; }

        object Para { get; set; }

        IEnumerable<object> CallBackItems { get; set; }

        /// <summary>
        /// 弹窗显示时执行
        /// </summary>
        Action Action { get; set; }
    }

    /// <summary>
    /// Adds no members; T only tells notification types apart.
    /// </summary>
    public interface ICallBackNotification<T> : ICallBackNotification
    {
    }
}
