/*
 * Marks a property with a default value, extending DefaultValueAttribute with a special-value
 * marker and with time defaults stored as GalvonixTimeSpan built from ticks; the base Value holds
 * the literal and SpecialValue holds the marker.
 */
using System;
using System.ComponentModel;
using Weltetra.WSFramework.DataType;

namespace Weltetra.WSFramework.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class DefaultAttribute : DefaultValueAttribute, IMetaAttribute
    {
        /// <summary>
        /// Stays None unless a special-value constructor or a named argument in the attribute usage
        /// sets it.
        /// </summary>
        public DefaultSpecialValueEnum SpecialValue;
        public DefaultAttribute(bool value) : base(value) { }
        public DefaultAttribute(byte value) : base(value) {}
        public DefaultAttribute(double value) : base(value) {}
        public DefaultAttribute(float value) : base(value) {}
        public DefaultAttribute(char value) : base(value) {}
        public DefaultAttribute(int value) : base(value) {}
        public DefaultAttribute(long value) : base(value) {}
        public DefaultAttribute(object value) : base(value) {}
        public DefaultAttribute(short value) : base(value) {}
        public DefaultAttribute(string value) : base(value) { }
        /// <summary>
        /// Stores the time as a GalvonixTimeSpan built from ticks, because attribute arguments
        /// cannot be TimeSpan constants. For example, (1, 30, 0) gives 54000000000 ticks.
        /// </summary>
        public DefaultAttribute(short hours, short minutes, short seconds)
            : base(new GalvonixTimeSpan(new System.TimeSpan(hours, minutes, seconds).Ticks)) { }
        /// <summary>
        /// Keeps a time in the base Value and a special marker side by side.
        /// </summary>
        public DefaultAttribute(DefaultSpecialValueEnum specialValue, short hours, short minutes, short seconds)
            : base(new GalvonixTimeSpan(new System.TimeSpan(hours, minutes, seconds).Ticks))
        {
            SpecialValue = specialValue;
        }

        /// <summary>
        /// The cast selects the string overload of the base constructor, so Value is null and
        /// SpecialValue alone carries the default.
        /// </summary>
        public DefaultAttribute(DefaultSpecialValueEnum specialValue)
            : base((string)null)
        {
            SpecialValue = specialValue;
        }
        /// <summary>
        /// The base class converts the text into the given type.
        /// </summary>
        public DefaultAttribute(Type type, string value) : base(type, value) { }
    }
}
