using System;

namespace Weltetra.WSFramework.Attributes {
    // This attribute can be specified multiple times
    /// <summary>
    /// Specify allowed workflow transition
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public class WorkflowTransitionAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Workflow transition
        /// </summary>
        public Type Transition;

        /// <summary>
        /// Create instance
        /// </summary>
        public WorkflowTransitionAttribute(Type transition) {
            // Several transitions may be declared on one interface because AllowMultiple is true.
            Transition = transition;
        }
    }
}
