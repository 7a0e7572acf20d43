using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Business interface an entity class stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class PrimaryBusinessInterfaceAttribute : Attribute, IMetaAttribute
    {
        public Type BusinessInterface { get; set; }

        public PrimaryBusinessInterfaceAttribute(Type businessInterface)
        {
            BusinessInterface = businessInterface;
        }
    }
}
