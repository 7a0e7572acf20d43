/*
 * Attaches to an interface a workflow state type paired with a numeric state identifier; several
 * can be placed on one interface.
 */
using System;

namespace Weltetra.WSFramework.Attributes {
    /// <summary>
    /// Defines state for workflow attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = true)]
    public class WorkflowStateAttribute : Attribute, IMetaAttribute
    {
        public int StateId;
        public Type State;

        public WorkflowStateAttribute(int stateId, Type state)
        {
            StateId = stateId;
            State = state;
        }
    }
}
