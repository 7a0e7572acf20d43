/*
 * Marks a WSFrameworkException as an application error: WSFrameworkFault maps this type to
 * WSFrameworkExceptionTypeEnum.Application. Each constructor only forwards to the base constructor
 * and passes null for whatever it omits.
 */
using System;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Exceptions
{
    /**
     * Application exception. This exception is thrown by system if the business logic or    
     * application generates an exception. This exception is generated on Manager or higher levels. 
     */
    [Serializable()]
    public class WSApplicationException : WSFrameworkException
    {
        /// <summary>
        /// Full form: the base resolves the message from errorCode, records the entity path and
        /// property names, and formats the message with paramList.
        /// </summary>
        public WSApplicationException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, 
            Exception innerEx, params string[] paramList): base(errorCode, instance, propertyInterfaces, innerEx, paramList)
        {
        }

        public WSApplicationException(Type errorCode, Exception innerEx, params string[] paramList)
            : base(errorCode, null, null, innerEx, paramList)
        {
        }

        public WSApplicationException(Type errorCode, params string[] paramList)
            : base(errorCode, null, null, null, paramList)
        {
        }

        /// <summary>
        /// A call with only an error code binds here rather than to the params overload. Params
        /// therefore stays null and the resolved message is used without string.Format.
        /// </summary>
        public WSApplicationException(Type errorCode)
            : base(errorCode, null, null, null, null)
        {
        }
        public WSApplicationException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, params string[] paramList)
            : base(errorCode, instance, propertyInterfaces, null, paramList)
        {
        }
        /// <summary>
        /// Passes null parameters, so any placeholders in the resolved message remain unformatted.
        /// </summary>
        public WSApplicationException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces)
            : base(errorCode, instance, propertyInterfaces, null, null)
        {
        }

        public WSApplicationException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, Exception innerEx)
            : base(errorCode, instance, propertyInterfaces, innerEx, null)
        {
        }

        public WSApplicationException(Type errorCode, Exception innerEx)
            : base(errorCode, null, null, innerEx, null)
        {
        }
    }
}
