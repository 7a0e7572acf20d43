using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Adding custom properties on project level (in assemly)
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ActionPropertyAttribute : Attribute
    {
        /// <summary>
        /// Applies to assemblies and may be used several times, one key and value each.
        /// </summary>
        public ActionPropertyAttribute(string key, object value)
        {
        }
    }
}
