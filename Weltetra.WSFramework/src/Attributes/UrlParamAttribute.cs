/*
 * Fills a request property from a string taken from the URL: each subclass supplies only the raw
 * string through GetStrValue, as the path and query variants read route values or the query
 * string. ModifyProperty chooses the parameter name, keeps the old value when the string is absent
 * and otherwise converts it. Converters come from one type-keyed map built once from the component
 * registry and shared by all instances.
 */
namespace Weltetra.WSFramework.Attributes
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
    using System.Globalization;
	using System.Web;
	using Weltetra.Component.Interfaces;
	using Weltetra.WSFramework.IoC;
	using Weltetra.WSFramework.Svc.Rest;
	using System.Web.Routing;
	using Weltetra.WSFramework.Interface;
    using System.Reflection;


	/// <summary>
	/// ASP.NET attribute for common operations with URL params
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public abstract class UrlParamAttribute : RestRequestPropertyModificatorAttribute
	{
        /// <summary>
        /// Имя параметра
        /// </summary>
		public string ParamName { get; set; }

		/// <summary>
		/// All registered str converters
		/// </summary>
		protected static Dictionary<Type, IUrlParamParser> UrlParamStringConverters { get; private set; }

		/// <summary>
		/// Runs once, before any subclass is first used; each registered IUrlParamParser is created
		/// and stored under every type it claims.
		/// </summary>
		static UrlParamAttribute()
		{
			var componentRegistry = ComponentRegistryStorage.Instance;
			UrlParamStringConverters = new Dictionary<Type, IUrlParamParser>();
			foreach (var item in componentRegistry.QueryComponentsInfo(typeof(IUrlParamParser)))
			{
				var converter = (IUrlParamParser)componentRegistry.CreateComponent(item.GUID);
				foreach (var type in converter.SupportedTypes)
				{
					// Indexer assignment rather than Add, so when two parsers claim one type the
					// one enumerated later wins instead of throwing.
					UrlParamStringConverters[type] = converter;
				}
			}
		}


        /// <summary>
        /// Конструктор
        /// </summary>
        public UrlParamAttribute() : base()
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public UrlParamAttribute(string paramName) : base()
		{
			ParamName = paramName;
		}

		/// <summary>
		/// Заменяет значение атрибута в рантиме 
		/// </summary>
		public override object ModifyProperty(IPropertyMetaInfo metaInfo, object propertyValue)
		{
			RouteData routeData = RestCallContext.Current.RouteData;
			var request = HttpContext.Current.Request;

			// The cast throws unless DeclaringMember is a PropertyInfo; the attribute targets only
			// properties.
			PropertyInfo pi = (PropertyInfo)metaInfo.DeclaringMember;
			Type propertyType = pi.PropertyType;

			string paramName = string.IsNullOrEmpty(ParamName) ? metaInfo.Name : ParamName;

			string strVal = GetStrValue(request, routeData, paramName, metaInfo, propertyType);

			// Null means the parameter is absent, so the value already deserialized is kept; an
			// empty string still goes on to conversion.
			if (strVal == null)
			{
				return propertyValue;
			}

			return SimplePropertyFromString(strVal, propertyType);
		}

		/// <summary>
		/// Converts str value to the type using appropriate registered converter. 
		/// </summary>
		protected object SimplePropertyFromString(string value,Type type)
		{
			// An empty value for a value type gives its default before any converter sees it, e.g.
			// "" for int gives 0 and for int? gives null.
			if (string.IsNullOrEmpty(value) && type.IsValueType)
			{
				return Activator.CreateInstance(type); 
			}

			IUrlParamParser converter;
			if (UrlParamStringConverters.TryGetValue(type,out converter))
            {
				return converter.Parse(type, value);
			}
			else
			{
				// Fallback for types with no registered parser; the invariant culture turns e.g.
				// "1.5" into the double 1.5 whatever the server culture.
				return TypeDescriptor.GetConverter(type).ConvertFrom(null, CultureInfo.InvariantCulture, value);
			}
		}

		/// <summary>
		/// Should return string value (NULL if absent) for supplied parameters.
		/// </summary>
		protected abstract string GetStrValue(HttpRequest request,RouteData routeData, string paramName, IPropertyMetaInfo metaInfo, Type propertyType);
	}
}
