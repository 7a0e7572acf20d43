using System;

namespace Weltetra.WSFramework.Attributes {
    // This attribute can be specified multiple times
    /// <summary>
    /// Specifies permission for a read
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public class WorkflowReadAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Permission
        /// </summary>
        public Type ReadPermission;

        /// <summary>
        /// Create instance
        /// </summary>
        public WorkflowReadAttribute(Type readPermission)
        {
            // Several read permissions may be declared on one interface because AllowMultiple is
            // true.
            ReadPermission = readPermission;
        }
    }
}
