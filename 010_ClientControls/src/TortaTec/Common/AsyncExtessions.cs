using System;
using System.Reactive.Linq;
using System.Threading;

namespace TortaTec.Common
{
    public static class AsyncExtessions
    {
        /// <summary>
        /// 执行请求（清除viewModel之前的取消），结果或错误回到调用方的线程（界面线程）处理
        /// </summary>
        public static IDisposable ExecuteRequest<T>(this ViewModelBase viewModel, IObservable<T> request, Action<T> onResult, Action<Exception> onError)
        {
            // Cleared before subscribing, so an earlier cancel does not affect this request.
            viewModel.IsCancel = false;
            var context = SynchronizationContext.Current;
            // Without a SynchronizationContext, results arrive on whatever thread the observable
            // uses. Disposing the result unsubscribes.
            return (context == null ? request : request.ObserveOn(context)).Subscribe(onResult, onError);
        }
    }
}
