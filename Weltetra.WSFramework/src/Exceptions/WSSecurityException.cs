using System;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Exceptions
{
    /**
     * Security exception. This exception is thrown by system if the CALLER of the method   
     * is not authorized to call the method.
     * NOTE: It is not thrown, if the called method is not authorized or have not enough right to read data from database
     */
    [Serializable()]
    public class WSSecurityException : WSFrameworkException
    {
        /// <summary>
        /// Follows the base construction rules, so unresolvable codes throw ArgumentException. In a
        /// SOAP fault this type is reported as ExceptionType Security, and the client flag still
        /// comes from the message class.
        /// </summary>
        public WSSecurityException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces,
            Exception innerEx, params string[] paramList) : base(errorCode, instance, propertyInterfaces, innerEx, paramList)
        {
        }

        public WSSecurityException(Type errorCode, Exception innerEx, params string[] paramList)
            : base(errorCode, null, null, innerEx, paramList)
        {
        }

        public WSSecurityException(Type errorCode, params string[] paramList)
            : base(errorCode, null, null, null, paramList)
        {
        }

        /// <summary>
        /// With only an error code no formatting is applied, so a message with placeholders passes
        /// through with its braces.
        /// </summary>
        public WSSecurityException(Type errorCode)
            : base(errorCode, null, null, null, null)
        {
        }

        public WSSecurityException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, params string[] paramList)
            : base(errorCode, instance, propertyInterfaces, null, paramList)
        {
        }
        public WSSecurityException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces)
            : base(errorCode, instance, propertyInterfaces, null, null)
        {
        }
        public WSSecurityException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, Exception innerEx)
            : base(errorCode, instance, propertyInterfaces, innerEx, null)
        {
        }

        public WSSecurityException(Type errorCode, Exception innerEx)
            : base(errorCode, null, null, innerEx, null)
        {
        }
    }
}
