using Weltetra.Component.Interfaces;
using System;
using Weltetra.WSFramework.Svc.Rest;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Resolves REST URL suffixes into corresponding MIME Content Types
    /// </summary>
    public interface IRestUrlContentTypeResolver : IService
    {
        /// <summary>
        /// Resolves REST URL suffix into corresponding MIME Content Types.
        /// </summary>
        /// <param name="restUrlContentType">REST URL suffix into corresponding MIME Content Types.</param>
        /// <returns>Array of MIME content types of the given URL suffix</returns>
        RestContentTypeCollection Resolve(RestUrlContentType restUrlContentType);
    }
}
