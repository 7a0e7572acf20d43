using System.Reflection;
using System.Transactions;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Svc.Rest;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service operation description.
    /// </summary>
    public interface IRestServiceOperationDesc
    {
        /// <summary>
        /// Returns relative route part regarding to service base route.
        /// Framework supports two levels at most. First is mandatory, 
        /// second is optional and is separated by '/'. Values of
        /// first and second level are separated by '-' and are
        /// alphanum sensitive strings at all levels.
        /// </summary>
        string RelativeRoute { get; }

        /// <summary>
        /// Returns http method.
        /// </summary>
        string HttpMethod { get; }

        /// <summary>
        /// Returns method info.
        /// </summary>
        MethodInfo MethodInfo { get; }

        /// <summary>
        /// Returns method's meta info.
        /// </summary>
        IMethodMetaInfo MetaInfo { get; }

        /// <summary>
        /// Returns Request type.
        /// </summary>
        System.Type RequestType { get; }

        /// <summary>
        /// Returns Response type.
        /// </summary>
        System.Type ResponseType { get; }

        /// <summary>
        /// Returns method invoker.
        /// </summary>
        IRestMethodInvoker Invoker { get; }

        /// <summary>
        /// Service products. It is a set of supported
        /// accept types REST clients can ask for. Value is
        /// set by inspector that must exists.
        /// </summary>
        RestContentTypeCollection Produces { get; set; }

        /// <summary>
        /// Service operation transaction options.
        /// Value is set by transaction inspector.
        /// </summary>
        TransactionOptions? TransactionOptions { get; set; }
    }
}
