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
        LatestPriorityFCP = 32
    }
}
