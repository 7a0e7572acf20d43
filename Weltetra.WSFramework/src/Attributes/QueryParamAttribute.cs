namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.Component.Interfaces;
	using System.Web;

	/// <summary>
	/// Retrieves parameter from URL query string.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class QueryParamAttribute : UrlParamAttribute
	{
        /// <summary>
        /// Конструктор
        /// </summary>
        public QueryParamAttribute() : base() 
        {
        }
        
        /// <summary>
        /// Конструктор
        /// </summary>
		public QueryParamAttribute(string paramName) : base(paramName) { }

		/// <summary>
		/// Заменяет значение атрибута в рантиме 
		/// </summary>
		protected override string GetStrValue(HttpRequest request, System.Web.Routing.RouteData routeData, string paramName, IPropertyMetaInfo metaInfo, Type propertyType)
		{
			// Null when the key is absent. A repeated key comes back joined with commas, for
			// example "a=1&a=2" gives "1,2".
			return request.QueryString[paramName];
		}
	}
}
