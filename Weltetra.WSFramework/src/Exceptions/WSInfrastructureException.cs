/*
 * Marks a WSFrameworkException as an infrastructure error: WSFrameworkFault maps this type to
 * WSFrameworkExceptionTypeEnum.Infrastructure. Every overload only forwards to the base and passes
 * null for what it leaves out.
 */
using System;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Exceptions
{
    /**
     * Infrastructure exception. This exception is thrown when the exception was a result
     * of infrastructure of WSFramework.
     */
    [Serializable()]
    public class WSInfrastructureException : WSFrameworkException
    {

        public WSInfrastructureException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces,
            Exception innerEx, params string[] paramList) : base(errorCode, instance, propertyInterfaces, innerEx, paramList)
        {
        }

        /// <summary>
        /// innerEx becomes InnerException, and WSFrameworkFault turns every exception in that chain
        /// into its own fault item.
        /// </summary>
        public WSInfrastructureException(Type errorCode, Exception innerEx, params string[] paramList)
            : base(errorCode, null, null, innerEx, paramList)
        {
        }

        public WSInfrastructureException(Type errorCode, params string[] paramList)
            : base(errorCode, null, null, null, paramList)
        {
        }

        /// <summary>
        /// This overload is chosen over the params one when no parameters are given. The message
        /// then skips string.Format and Params stays null.
        /// </summary>
        public WSInfrastructureException(Type errorCode)
            : base(errorCode, null, null, null, null)
        {
        }

        public WSInfrastructureException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, params string[] paramList)
            : base(errorCode, instance, propertyInterfaces, null, paramList)
        {
        }
        /// <summary>
        /// The entity overloads record InstancePath only when instance and its InstancePath are
        /// non-null. Otherwise propertyInterfaces is ignored.
        /// </summary>
        public WSInfrastructureException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces)
            : base(errorCode, instance, propertyInterfaces, null, null)
        {
        }

        public WSInfrastructureException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces, Exception innerEx)
            : base(errorCode, instance, propertyInterfaces, innerEx, null)
        {
        }

        public WSInfrastructureException(Type errorCode, Exception innerEx)
            : base(errorCode, null, null, innerEx, null)
        {
        }
    }
}
