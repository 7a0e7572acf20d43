namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.Component.Interfaces;
	using System.Web;
	using System.Web.Routing;

	/// <summary>
	/// Retrieves parameter from the operation path
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class PathParamAttribute : UrlParamAttribute
	{

        /// <summary>
        /// Конструктор
        /// </summary>
        public PathParamAttribute() : base() 
        {
        }
        
        /// <summary>
        /// Конструктор
        /// </summary>
		public PathParamAttribute(string paramName) : base(paramName) { }

		/// <summary>
		/// Заменяет значение атрибута в рантиме 
		/// </summary>
		protected override string GetStrValue(HttpRequest request, System.Web.Routing.RouteData routeData, string paramName, IPropertyMetaInfo metaInfo, Type propertyType)
		{
			// Reads from the route values. A missing key gives null, so the property keeps its
			// value.
			object strVal = routeData.Values[paramName];

			if (strVal == null)
			{
				return null;
			}

			// Non-string route defaults are turned back into text so they can go through the same
			// parser.
			return strVal.ToString();
		}
	}
}
