/*
 * Runs an action after a delay without blocking the caller.
 */
using System;
using System.Threading.Tasks;

namespace Client.Common.Base
{
    public static class PrismAsyncHelper
    {
        /// <summary>
        /// seconds秒后在调用方的线程（界面线程）上执行action
        /// </summary>
        public static async void DelayAction(Action action, double seconds)
        {
            await Task.Delay(TimeSpan.FromSeconds(seconds));
            // The continuation resumes on the caller's captured context; because the method is
            // async void, an exception from action is raised there.
            action();
        }
    }
}
