using System;

namespace Weltetra.WSFramework.Exceptions
{
    /// <summary>
    /// Exception that tells the REST fault provider which HTTP status to answer with.
    /// </summary>
    [Serializable]
    public class RestTEMPException : Exception
    {
        /// <summary>
        /// HTTP status code of the response
        /// </summary>
        public int HttpCode { get; set; }

        public RestTEMPException(int httpCode, string message)
            : base(message)
        {
            HttpCode = httpCode;
        }
    }
}
