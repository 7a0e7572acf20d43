using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Fixed value that ApplyConstValues writes into the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ConstValueAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// A disabled attribute leaves the property alone.
        /// </summary>
        public bool Enabled { get; set; }

        public ConstValueEnum ValueType { get; set; }

        public int IntValue { get; set; }

        public bool BoolValue { get; set; }

        public string StringValue { get; set; }

        /// <summary>
        /// The property is always null.
        /// </summary>
        public ConstValueAttribute()
        {
            Enabled = true;
            ValueType = ConstValueEnum.NotUsed;
        }

        public ConstValueAttribute(int value)
        {
            Enabled = true;
            ValueType = ConstValueEnum.IntValue;
            IntValue = value;
        }

        public ConstValueAttribute(bool value)
        {
            Enabled = true;
            ValueType = ConstValueEnum.BoolValue;
            BoolValue = value;
        }

        public ConstValueAttribute(string value)
        {
            Enabled = true;
            ValueType = ConstValueEnum.StringValue;
            StringValue = value;
        }
    }
}
