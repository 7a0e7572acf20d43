/*
 * Shared trace sources for web page envelopes: one for begin/end timing, one for faults.
 */
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Transaction
{
    public class WebPageTraceSources
    {
        public static TraceSource BeginEndTraceSource = 
            Tracer.GetSource("WebPageOperation");

        public static TraceSource FaultTraceSource =
            Tracer.GetSource("WebPageFault");
    }
}
