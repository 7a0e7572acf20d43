using System;

namespace Weltetra.WSFramework.Attributes {
    /// <summary>
    /// Defines target state of interface
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
    public class TargetStateAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Target state
        /// </summary>
        public Type State;

        /// <summary>
        /// Create instance
        /// </summary>
        public TargetStateAttribute(Type state)
        {
            // Only one target state is allowed per interface because AllowMultiple is false.
            State = state;
        }
    }
}
