/*
 * Describes a tag kind: a required name, an optional description and insertion text, and its
 * attribute definitions looked up by name.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class TagType
    {
        public string Name { get; private set; }

        public string Description { get; private set; }

        public string InsertionText { get; private set; }

        public ReadOnlyDictionary<string, TagAttributeInfo> AttributesByName { get; private set; }

        public TagType(string name, string description, string insertionText, IEnumerable<TagAttributeInfo> attributes)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            // A null name gets its own exception type before this check for blank names.
            if (String.IsNullOrWhiteSpace(name))
                throw new ArgumentException("name is empty or contains only whitespaces");

            Name = name;
            Description = description;
            InsertionText = insertionText;
            // Attribute names are matched ignoring case, so "Prio" finds "prio". Two attributes
            // whose names differ only in case make ToDictionary throw ArgumentException. Null
            // attributes give an empty map, so AttributesByName is never null.
            if (attributes != null)
                AttributesByName = new ReadOnlyDictionary<string, TagAttributeInfo>(
                    attributes.ToDictionary(attribute => attribute.Name, StringComparer.OrdinalIgnoreCase));
            else
                AttributesByName = new ReadOnlyDictionary<string, TagAttributeInfo>(
                    new Dictionary<string, TagAttributeInfo>());
        }
    }
}
