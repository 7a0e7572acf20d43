using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Size of the database value (string length).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SizeAttribute : Attribute, IMetaAttribute
    {
        public int Size { get; set; }

        public SizeAttribute(int size)
        {
            Size = size;
        }
    }
}
