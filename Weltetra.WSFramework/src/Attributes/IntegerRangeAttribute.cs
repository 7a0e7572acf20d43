using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// The integer value must lie between From and To.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class IntegerRangeAttribute : Attribute, IMetaAttribute
    {
        public long From { get; set; }

        public long To { get; set; }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public IntegerRangeAttribute(long from, long to)
        {
            From = from;
            To = to;
        }
    }
}
