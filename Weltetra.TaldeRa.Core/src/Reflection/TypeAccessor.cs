/*
 * Builds a PropertyAccessor for each public property of a type, optionally narrowed by a filter,
 * and looks them up by exact name through the indexer or GetPropertyAccessor. All accessors are
 * created in the constructor, so each lookup is a single dictionary read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Weltetra.TaldeRa.Core.Reflection
{
	public class TypeAccessor
	{
		public PropertyAccessor this[string propertyName]
		{
			get
			{
				return GetPropertyAccessor(propertyName);
			}
		}

		public Type Type { get; private set; }

		public ReadOnlyCollection<PropertyAccessor> PropertyAccessors { get; private set; }

		private Dictionary<string, PropertyAccessor> mPropertyAccessors = new Dictionary<string, PropertyAccessor>();

		public TypeAccessor(Type type, Func<PropertyInfo, bool> filter = null)
		{
			if (null == type)
			{
				throw new ArgumentNullException("type");
			}

			Type = type;

		    // GetProperties() with no flags returns public properties only. The filter sees each
		    // one and keeps it when it returns true.
		    var properties = Type.GetProperties();
            if (filter != null)
                properties = properties.Where(filter).ToArray();
            foreach (var property in properties)
            {
                var accesor = new PropertyAccessor(property);
                // Add throws ArgumentException when two kept properties share a name, as two
                // overloaded indexers, both named Item, would.
                mPropertyAccessors.Add(property.Name, accesor);
            }

            // This is a separate list, so it lists the accessors as they stood when the
            // constructor finished.
            PropertyAccessors = mPropertyAccessors.Values.ToList().AsReadOnly();
		}

		public PropertyAccessor GetPropertyAccessor(string propertyName)
		{
			if (string.IsNullOrWhiteSpace(propertyName))
			{
				throw new ArgumentException("'propertyName' cannot be null, empty or contain only whitespaces");
			}

			PropertyAccessor pa;
			// Names match case-sensitively under the dictionary's default comparer, and an unknown
			// name throws instead of returning null.
			if (!mPropertyAccessors.TryGetValue(propertyName, out pa))
			{
				throw new ArgumentException(string.Format("A public property with name '{0}' could not be found in type '{1}'.", propertyName, Type.FullName));
			}
			return pa;
		}

		public override string ToString()
		{
			return Type.FullName;
		}
	}
}
