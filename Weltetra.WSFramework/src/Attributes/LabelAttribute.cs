using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Caption shown for a property, a workflow transition or a state.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = true)]
    public class LabelAttribute : Attribute, IMetaAttribute
    {
        public string Label { get; set; }

        public LabelAttribute(string label)
        {
            Label = label;
        }
    }
}
