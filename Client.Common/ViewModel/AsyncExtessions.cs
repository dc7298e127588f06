/*
 * Wraps a view-model request task so that a busy flag and error handling are applied the same way
 * everywhere. Every overload ends in the generic ExecuteRequestHandleAsync, which sets
 * IsShowWaiting around the await, passes any exception to the handler, and then rethrows or
 * returns default. Non-generic tasks reach it through ToObjectTask, and the Task-first overloads
 * only swap the argument order. The ExecuteRequestAsync family rethrows by default; the Handle
 * family and ExecuteAction swallow errors by default.
 */
using System;
using System.Threading.Tasks;

namespace Client.Common.ViewModel
{
    /// <summary>
    /// ViewModel中执行请求：isShowWaiting时请求期间IsShowWaiting为true；
    /// 出错时先执行失败处理，isThrow时再抛出（交由App统一处理）
    /// </summary>
    public static class AsyncExtessions
    {
        public static async Task<T> ExecuteRequestAsync<T>(this ViewModelBase viewModel, Task<T> task, Action failAction = null, bool isShowWaiting = false, bool isThrow = true)
        {
            // The exception itself is dropped; failAction only learns that the request failed.
            return await viewModel.ExecuteRequestHandleAsync(task, e => failAction?.Invoke(), isShowWaiting, isThrow);
        }

        public static Task ExecuteRequestAsync(this ViewModelBase viewModel, Task task, Action failAction = null, bool isShowWaiting = false, bool isThrow = true)
        {
            return viewModel.ExecuteRequestAsync(ToObjectTask(task), failAction, isShowWaiting, isThrow);
        }

        public static Task ExecuteRequestAsync(this Task task, ViewModelBase viewModel, Action failAction = null, bool isShowWaiting = false, bool isThrow = true)
        {
            return viewModel.ExecuteRequestAsync(task, failAction, isShowWaiting, isThrow);
        }

        public static async Task<T> ExecuteRequestHandleAsync<T>(this ViewModelBase viewModel, Task<T> task, Action<Exception> handleAction, bool isShowWaiting = false, bool isThrow = false)
        {
            // The task is already running when it is passed in; only the awaiting of it is wrapped
            // here.
            if (isShowWaiting) viewModel.IsShowWaiting = true;
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                handleAction?.Invoke(e);
                // A bare throw keeps the original stack trace.
                if (isThrow) throw;
                // When the exception is swallowed, the caller gets default, e.g. null for a
                // reference type.
                return default(T);
            }
            finally
            {
                // Runs after success, a swallowed failure or a rethrow, so the flag is cleared in
                // each case.
                if (isShowWaiting) viewModel.IsShowWaiting = false;
            }
        }

        public static Task ExecuteRequestHandleAsync(this ViewModelBase viewModel, Task task, Action<Exception> handleAction, bool isShowWaiting = false, bool isThrow = false)
        {
            return viewModel.ExecuteRequestHandleAsync(ToObjectTask(task), handleAction, isShowWaiting, isThrow);
        }

        public static Task ExecuteRequestHandleAsync(this Task task, ViewModelBase viewModel, Action<Exception> handleAction, bool isShowWaiting = false, bool isThrow = false)
        {
            return viewModel.ExecuteRequestHandleAsync(task, handleAction, isShowWaiting, isThrow);
        }

        /// <summary>
        /// 执行异步操作，成功后执行completedAction，出错时交给handleAction
        /// </summary>
        public static Task ExecuteAction(this ViewModelBase viewModel, Func<Task> action, Action completedAction, Action<Exception> handleAction, bool isShowWaiting = false)
        {
            // Run() starts at once; because it is async, an exception from action or
            // completedAction is captured in its task and reaches handleAction.
            return viewModel.ExecuteRequestHandleAsync(Run(), handleAction, isShowWaiting);

            async Task Run()
            {
                await action();
                // Runs only after the task returned by action completes successfully.
                completedAction?.Invoke();
            }
        }

        private static async Task<object> ToObjectTask(Task task)
        {
            await task;
            // The null result is discarded by the non-generic overloads that use this wrapper.
            return null;
        }
    }
}
