/*
 * Reads the text of a named child element, optionally converting it to a requested type with that
 * type's converter.
 */
using System;
using System.Xml.Linq;
using System.ComponentModel;

namespace Weltetra.TaldeRa.Core {

	/// <summary>
	/// Xml LINQ extensions.
	/// </summary>
	public static class XContainerExtensions {

		public static string ElementValue(this XContainer container, XName name) {
			if(container==null) {
				throw new ArgumentNullException("container");
			}
			XElement ele = container.Element(name);
			if(ele==null) {
				// A missing element gives null, unlike an element that is present but empty.
				return null;
			}
			return ele.Value;
		}

		public static T ElementValue<T>(this XContainer container, XName name) {
			if(container==null) {
				throw new ArgumentNullException("container");
			}
			string str = container.ElementValue(name);
			if(str!=null) {
				var converter = TypeDescriptor.GetConverter(typeof(T));
				if(converter.CanConvertFrom(typeof(string))) {
					// Invariant culture makes "1.5" parse the same under any thread culture.
					return (T)converter.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, str);
				}
			}
			// A missing element, or a type with no string conversion, yields default, such as 0
			// for int.
			return default(T);
		}

	}

}
