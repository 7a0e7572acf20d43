using System;

namespace Weltetra.WSFramework.Interface
{ 
    /// <summary>
    /// Flags, so Current, Past and Future combine: Current|Past is 3.
    /// </summary>
    [Flags]
    public enum WSEnumSearchMode
    {
        Current = 1, Past = 2, Future = 4,
        LatestPriorityCPF = 16,
        LatestPriorityFCP = 32,
        // The names Weltetra.WSFramework.Implementation's enum cache tests (same flags), and ExactMatch in the free bit 8.
        CurrentByXXX = Current, PastByXXX = Past, FutureByXXX = Future, MedianPreferCurrent = LatestPriorityCPF, MedianPreferFuture = LatestPriorityFCP, ExactMatch = 8
    }
}
