using System;

namespace Weltetra.WSFramework.Attributes {
    /// <summary>
    /// Specifies method for execute workflow method
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false)]
    public class WorkflowMethodAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Method
        /// </summary>
        public string Method;

        /// <summary>
        /// Group - name of the group of methods (<see cref="Weltetra.WSFramework.Workflow.WorkflowRoleGroup"/>)
        /// </summary>
        public string Group;

        /// <summary>
        /// Create instance
        /// </summary>
        /// <param name="method">Method</param>
        public WorkflowMethodAttribute(string method)
        {
            // Group stays null unless the two-argument constructor is used.
            Method = method;
        }
        /// <summary>
        /// Create instance
        /// </summary>
        /// <param name="method">Method</param>
        /// <param name="group">Name of the group of methods (<see cref="Weltetra.WSFramework.Workflow.WorkflowRoleGroup"/>)</param>
        public WorkflowMethodAttribute(string method, string group) : this(method)
        {
            // Chains to the one-argument constructor, so Method is always set first.
            Group = group;
        }
    }
}
