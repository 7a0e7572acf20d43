/*
 * Turns an application/x-www-form-urlencoded request body into a new IRestData object; it does not
 * serialize anything out. Deserialize reads the whole stream, splits it into name/value pairs and
 * URL-decodes both, then creates the target type through the shared type-creator provider. Each
 * name is split on dots into a property path, which SetPropertyValue walks recursively, creating
 * missing intermediate objects on the way. GetPropValueFromString converts the final string, first
 * through a static type-to-parser table filled once from the registered IUrlParamParser
 * components, and otherwise through the type's TypeDescriptor converter with the invariant
 * culture.
 */
namespace Weltetra.WSFramework.Svc.Rest
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;

	using Weltetra.WSFramework.Interface;
	using System.Web;

	[Weltetra.Component.Interfaces.Component]
	public class HtmlFormUrlEncodedRestMsgSerializer : IRestMsgSerializer
	{
		private static ITypeInstanceCreatorProvider TypeInstanceCreatorProvider = ((Weltetra.Component.Interfaces.IComponentAPI)IoC.ComponentRegistryStorage.Instance).GetService<ITypeInstanceCreatorProvider>();
		private static IPropertyAccessorProvider PropertyAccessorProvider = ((Weltetra.Component.Interfaces.IComponentAPI)IoC.ComponentRegistryStorage.Instance).GetService<IPropertyAccessorProvider>();

		/// <summary>
		/// Maps each supported property type to the parser that handles it; it is filled in the
		/// static constructor and only read after that.
		/// </summary>
		private static Dictionary<Type, IUrlParamParser> mUrlParamStringConverters;

		static HtmlFormUrlEncodedRestMsgSerializer()
		{
			mUrlParamStringConverters = new Dictionary<Type, IUrlParamParser>();
			Weltetra.Component.Interfaces.IComponentRegistry componentRegistry = IoC.ComponentRegistryStorage.Instance;

			foreach (Weltetra.Component.Interfaces.ComponentInfo info in componentRegistry.QueryComponentsInfo(typeof(IUrlParamParser)))
			{
				IUrlParamParser parser = (IUrlParamParser)componentRegistry.CreateComponent(info.GUID);

				foreach (Type supportedType in parser.SupportedTypes)
				{
					// When two parsers list the same type, the one enumerated later replaces the
					// earlier one.
					mUrlParamStringConverters[supportedType] = parser;
				}
			}
		}

		#region IRestMsgSerializer Members

		/// <summary>
		/// Serializes the data.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="output">The output.</param>
		public virtual void Serialize(IRestData obj, TextWriter output, RestContentType contentType)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Serializes the data.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="output">The output.</param>
		public virtual void SerializeToHtml(IRestData obj, System.Xml.XmlTextWriter output, RestContentType contentType)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Deserializes the specified input into the specified restData type.
		/// </summary>
		/// <param name="input">The input.</param>
		/// <param name="objType"></param>
		/// <returns>The specified restData type consisting of the deserialized values.</returns>
		public virtual IRestData Deserialize(Stream input, Type objType, RestContentType contentType)
		{
			if (null == objType)
				throw new ArgumentNullException("objType");
			if (null == input)
				throw new ArgumentNullException("input");

			string strInput;

			// Disposing the reader also closes the caller's input stream.
			using (StreamReader reader = new StreamReader(input))
			{
				strInput = reader.ReadToEnd();
			}

			Dictionary<string, string> restValues = new Dictionary<string, string>();

			// An empty body still yields one pair, with an empty name and a null value.
			foreach (string nameValue in strInput.Split('&'))
			{
				// Only the text between the first and second '=' is kept as the value, so for
				// "a=b=c" the value is "b".
				string[] tokens = nameValue.Split('=');
				string name = HttpUtility.UrlDecode(tokens[0]);

				// A bare name with no '=' maps to null, and SetPropertyValue later skips it.
				string value = (1 < tokens.Length ? HttpUtility.UrlDecode(tokens[1]) : null);
				// A repeated name keeps only its last value, so "x=1&x=2" sets x to 2.
				restValues[name] = value;
			}

			// The creator for objType must produce an IRestData, or the cast throws.
			IRestData restData = (IRestData)TypeInstanceCreatorProvider.GetCreator(objType).Create();

			// A dotted name such as "Owner.Id=7" becomes the path [Owner, Id], which is applied
			// starting at index 0.
			foreach (var pair in restValues)
				this.SetPropertyValue(restData, pair.Key.Split('.'), pair.Value, 0);

			return restData;
		}

		/// <summary>
		/// Walks the path from indexInPath: on the last segment it assigns the converted value, and
		/// on earlier segments it descends into the nested object.
		/// </summary>
		private void SetPropertyValue(object obj, string[] path, string value, int indexInPath)
		{
			// A null or empty value leaves the property untouched, and no nested objects are
			// created on its path.
			if (!string.IsNullOrEmpty(value))
			{
				// Each segment is looked up against the runtime type of the current object, not
				// the declared type.
				IPropertyAccessor propAccessor = PropertyAccessorProvider.GetPropertyAccessor(obj.GetType(), path[indexInPath]);

				if (indexInPath == path.Length - 1)
				{
					propAccessor.SetValue(obj, this.GetPropValueFromString(propAccessor.PropertyInfo.PropertyType, value));
				}
				else
				{
					object subObj = propAccessor.GetValue(obj);

					if (null == subObj)
					{
						// A null intermediate object is created with the parameterless constructor
						// of its property type.
						subObj = Activator.CreateInstance(propAccessor.PropertyInfo.PropertyType);
					}

					this.SetPropertyValue(subObj, path, value, indexInPath + 1);

					// Assigning the object back after the recursion keeps the change when it is a
					// newly created instance or a boxed copy of a value type.
					propAccessor.SetValue(obj, subObj);
				}
			}
		}

		private object GetPropValueFromString(Type propertyType, string strValue)
		{
			// An empty string for a value type yields that type's default, for example 0 for int.
			if (string.IsNullOrEmpty(strValue) && propertyType.IsValueType)
			{
				return Activator.CreateInstance(propertyType);
			}

			IUrlParamParser paramParser;
			// A registered parser wins over the TypeDescriptor fallback for its exact property
			// type.
			if (mUrlParamStringConverters.TryGetValue(propertyType, out paramParser))
			{
				return paramParser.Parse(propertyType, strValue);
			}
			else
			{
				// Because the culture is invariant, "1.5" parses with a dot as the decimal
				// separator whatever the server culture is.
				return System.ComponentModel.TypeDescriptor.GetConverter(propertyType).ConvertFrom(null, CultureInfo.InvariantCulture, strValue);
			}
		}

		public virtual RestContentType SupportsContentTypeForSerialization(RestContentType contentType)
		{
			// Null tells the caller that no content type can be serialized.
			return null;
		}

		public virtual RestContentType SupportsContentTypeForDeserialization(RestContentType contentType)
		{
			// Only application/x-www-form-urlencoded matches, in any letter case; that content
			// type is returned as accepted, and anything else gives null.
			if (contentType.Type != null && contentType.SubType != null &&
				contentType.Type.Equals("application", StringComparison.InvariantCultureIgnoreCase) &&
				contentType.SubType.Equals("x-www-form-urlencoded", StringComparison.InvariantCultureIgnoreCase))
				return contentType;
			else
				return null;
		}

		#endregion
	}
}
