/*
 * Extension helpers that run actions inline on a bool or on any value.
 */
using System;

namespace Client.Common.Extessions
{
    public static class CodeExtessions
    {
        /// <summary>
        /// 为true时执行action，返回原值以便接着FalseAction
        /// </summary>
        public static bool TrueAction(this bool value, Action action)
        {
            if (value) action();
            // Returning the input lets calls chain, e.g. ok.TrueAction(a).FalseAction(b) runs
            // exactly one of a and b.
            return value;
        }

        public static bool FalseAction(this bool value, Action action)
        {
            if (!value) action();
            return value;
        }

        public static void Action<T>(this T obj, Action action)
        {
            // This overload ignores obj and only runs action.
            action();
        }

        public static void Action<T>(this T obj, Action<T> action)
        {
            action(obj);
        }
    }
}
