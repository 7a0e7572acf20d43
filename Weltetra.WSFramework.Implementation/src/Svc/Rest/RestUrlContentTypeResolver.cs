using System;
using System.Collections.Generic;
using System.Web;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// A resolver of a request content type based on the URL.
    /// </summary>
    [Component]
    public class RestUrlContentTypeResolver : BaseComponentService, IRestUrlContentTypeResolver
    {
        /// <summary>
        /// Resolves the request's content type based on HTTP URL extension.
        /// </summary>
        /// <param name="restUrlContentType"></param>
        /// <returns></returns>
        public RestContentTypeCollection Resolve(RestUrlContentType restUrlContentType)
        {
            if (restUrlContentType == null) throw new ArgumentNullException("restUrlContentType");
            // Two candidates are returned for the same URL extension: the "application" variant
            // first, then the "text" variant.
            return new RestContentTypeCollection(new List<RestContentType>()
                {
                     restUrlContentType.ToRestContentType("application"),
                     restUrlContentType.ToRestContentType("text")
                });
        }
    }
}
