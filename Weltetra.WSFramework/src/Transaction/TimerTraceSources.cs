/*
 * Shared trace sources for timer and job envelopes: one for begin/end timing, one for faults.
 */
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Transaction
{
    public class TimerTraceSources
    {
        public static TraceSource BeginEndTraceSource = 
            Tracer.GetSource("TimerOperation");

        public static TraceSource FaultTraceSource =
            Tracer.GetSource("TimerFault");

    }
}
