/*
 * One allowed choice of an enumerated attribute: a name with at least one non-whitespace
 * character, matched case-insensitively by EnumTagAttributeInfo, and an optional description.
 */
using System;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class EnumeratedTagAttributeValue
    {
        public string Name { get; private set; }
        public string Description { get; private set; }

        public EnumeratedTagAttributeValue(string name, string description)
        {
            if (name == null) { throw new ArgumentNullException("name"); }
            if (string.IsNullOrWhiteSpace(name)) { throw new ArgumentException("name is empty or contains only whitespaces"); }
            Name = name;
            Description = description;
        }
    }
}
