using System;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Provides archiving of requests and responses
    /// </summary>
    public interface IWSArchiveLogService
    {
        /// <summary>
        /// Logs request or response
        /// </summary>
        /// <param name="callID">Call id</param>
        /// <param name="dtCallTime">Time of the call</param>
        /// <param name="type">Type of the call - Request or response</param>
        /// <param name="methodName">Name of the WS method</param>
        /// <param name="messageBody">MTOM serialized message</param>
        /// <param name="principal">Principal name</param>
        void Log(string callID, DateTime dtCallTime, WSLogOperationTypeEnum type, string methodName, byte[] messageBody, string principal);
    }
}
