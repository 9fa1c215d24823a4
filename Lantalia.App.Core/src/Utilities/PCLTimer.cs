using System;
using System.Threading;

namespace Utilities.BackwardsCompatibilityPCL4
{
    /// <summary>
    /// A timer with a parameterless callback: the first call after dueTime, then one every period,
    /// until disposed.
    /// </summary>
    public sealed class PCLTimer : IDisposable
    {
        private readonly Timer _timer;

        public PCLTimer(Action callback, object state, TimeSpan dueTime, TimeSpan period)
        {
            _timer = new Timer(_ => callback(), state, dueTime, period);
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
