using System.Collections.ObjectModel;
using System.Collections.Generic;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Readonly collection of ServiceOperationDesc
    /// </summary>
    public class RestServiceOperationDescCollection : ReadOnlyCollection<IRestServiceOperationDesc>
    {
        /// <summary>
        /// Create new instance of a readonly collection of an enumeration of elements
        /// </summary>
        public RestServiceOperationDescCollection(IList<IRestServiceOperationDesc> items): base(items) { }
    }
}
