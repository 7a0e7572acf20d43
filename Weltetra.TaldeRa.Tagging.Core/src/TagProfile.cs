/*
 * Names a set of tag types and indexes them by name, case-insensitively, for TagParser, which
 * builds its start-tag pattern from these names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class TagProfile
    {
        public string Name { get; private set; }
        public string Description { get; private set; }
        public ReadOnlyDictionary<string, TagType> TagTypesByName { get; private set; }

        /// <exception cref="ArgumentNullException">name parameter is null</exception>
        /// <exception cref="ArgumentException">name parameter is empty or contains only whitespaces</exception>
        public TagProfile(string name, string description, IEnumerable<TagType> tagTypes)
        {
            if (name == null) { throw new ArgumentNullException("name"); }
            if (String.IsNullOrWhiteSpace(name)) { throw new ArgumentException("name is empty or contains only whitespaces"); }

            Name = name;
            Description = description;
            // A null list gives an empty index, which leaves TagParser with no start-tag pattern,
            // so no comment is recognized as a tag.
            if (tagTypes != null)
            {
                // Two types whose names differ only in case collide here, and ToDictionary throws
                // ArgumentException.
                TagTypesByName = new ReadOnlyDictionary<string, TagType>(tagTypes.ToDictionary(tagType => tagType.Name, StringComparer.OrdinalIgnoreCase));
            }
            else
            {
                TagTypesByName = new ReadOnlyDictionary<string, TagType>(new Dictionary<string, TagType>());
            }
        }
    }
}
