/* ------------------------------------------------------------------------- */
// Stand-in for the maker's task helpers (namespace Cube.Tasks).
/* ------------------------------------------------------------------------- */
using System;
using System.Threading;
using System.Threading.Tasks;
using Cube.Log;

namespace Cube.Tasks
{
    public static class TaskEx
    {
        public static Task Delay(TimeSpan delay) => Task.Delay(delay);

        public static Task Delay(TimeSpan delay, CancellationToken token) => Task.Delay(delay, token);

        /// <summary>Lets the task run on without waiting; a failure goes to the trace.</summary>
        public static void Forget(this Task src) => src.ContinueWith(
            t => t.LogWarn(t.Exception.Message, t.Exception), TaskContinuationOptions.OnlyOnFaulted);
    }
}
