using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Security claim required for an operation, a workflow state or a transition.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
    public class WSSecuredObjectAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Claim the current principal must hold
        /// </summary>
        public string Claim { get; set; }

        public WSSecuredObjectAttribute(string claim)
        {
            Claim = claim;
        }
    }
}
