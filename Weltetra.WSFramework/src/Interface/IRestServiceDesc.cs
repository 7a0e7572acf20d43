using System;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc.Rest;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service description
    /// </summary>
    public interface IRestServiceDesc
    {
        /// <summary>
        /// Returns service type
        /// </summary>
        Type ServiceType { get; }

        /// <summary>
        /// Base route used for service mapping. Separated by '/'. Can be empty string.
        /// </summary>
        string BaseRoute { get; }

        /// <summary>
        /// Operations.
        /// </summary>
        RestServiceOperationDescCollection Operations { get; }

        /// <summary>
        /// Error provider.
        /// </summary>
        IRestFaultProvider FaultProvider { get; set; }

        /// <summary>
        /// Inspectors
        /// </summary>
        RestOperationInspectorCollection OperationInpsectors { get; }

        /// <summary>
        /// Meta-information about this rest service.
        /// </summary>
        ITypeMetaInfo MetaInfo { get; }
    }
}
