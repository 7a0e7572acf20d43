using System.Diagnostics;
using Weltetra.WSFramework.Svc;

namespace Weltetra.WSFramework.Utils
{
    /// <summary>
    /// Measures the execution of the current call (WCF operation, HTTP request or thread).
    /// </summary>
    public static class ExecutionStateMonitor
    {
        private const string StopwatchKey = "ExecutionStateMonitor.Stopwatch";

        /// <summary>
        /// Starts timing the current call; the stopwatch is kept in the call context.
        /// </summary>
        public static Stopwatch StartProfiling()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            CallContextManager.SetData(StopwatchKey, stopwatch);
            return stopwatch;
        }
    }
}
