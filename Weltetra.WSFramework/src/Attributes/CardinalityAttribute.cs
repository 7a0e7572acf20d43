using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// How many items a complex property holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class CardinalityAttribute : Attribute, IMetaAttribute
    {
        public int MinOccurs { get; set; }

        /// <summary>
        /// int.MaxValue means unbounded.
        /// </summary>
        public int MaxOccurs { get; set; }

        public CardinalityAttribute()
        {
            MinOccurs = 0;
            MaxOccurs = int.MaxValue;
        }

        public CardinalityAttribute(int minOccurs, int maxOccurs)
        {
            MinOccurs = minOccurs;
            MaxOccurs = maxOccurs;
        }
    }
}
