/*
 * Base for attributes that carry a single flag: used with no argument it sets Value to true,
 * otherwise to the argument given.
 */
using System;

namespace Weltetra.WSFramework.Attributes
{
    public abstract class BooleanAttribute : Attribute, IBooleanAttribute
    {
            public bool Value { get; set; }

            public BooleanAttribute()
            {
                Value = true;
            }
            public BooleanAttribute(bool value)
            {
                Value = value;
            }
    }

}
