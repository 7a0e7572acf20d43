/*
 * Provides six named trace sources as shared static fields, each obtained from Tracer once during
 * type initialization.
 */
using Weltetra.Gems.Trace;
using System.Collections.Concurrent;

namespace Weltetra.WSFramework.Svc
{
    class TraceSources
    {
        public static TraceSource SvcOper = Tracer.GetSource("SvcOper");
        public static TraceSource SvcFault = Tracer.GetSource("SvcFault");
        public static TraceSource SvcReq = Tracer.GetSource("SvcReq");
        public static TraceSource SvcRepl = Tracer.GetSource("SvcRepl");
        public static TraceSource SvcReqXml = Tracer.GetSource("SvcReqXml");
        public static TraceSource SvcReplXml = Tracer.GetSource("SvcReplXml");
    }
}
