// Stand-in for the maker's Lib.Base: runs posted actions at most once per interval; the last one is never lost.
using System;
using System.Diagnostics;

namespace Lib.Base
{
    public class RateAction : IDisposable
    {
        private readonly object _lock = new object();
        private readonly long _intervalMilliseconds;
        private readonly Stopwatch _watch = new Stopwatch();
        private Action _pending;

        public RateAction(int intervalMilliseconds)
        {
            _intervalMilliseconds = intervalMilliseconds;
        }

        /// <summary>
        /// Runs the action now if the interval has passed since the last run, else keeps it (replacing an older one)
        /// for the next post or for Dispose.
        /// </summary>
        public void Post(Action action)
        {
            lock (_lock)
            {
                if (_watch.IsRunning && _watch.ElapsedMilliseconds < _intervalMilliseconds)
                {
                    _pending = action;
                    return;
                }

                _pending = null;
                _watch.Restart();
                action();
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                var pending = _pending;
                _pending = null;
                pending?.Invoke();
            }
        }
    }
}
