/*
 * Holds the collection of operation inspectors that act as one composite.
 */
using Weltetra.WSFramework.Svc.Wcf;

namespace Weltetra.WSFramework.Interface
{
    public interface IWcfCompositeOperationInspector
    {
        WcfOperationInspectorCollection Inspectors { get; }
    }
}
