namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.Component.Interfaces;
	using System.Web;
	using System.Web.UI;

	/// <summary>
	/// Replaces the property with data from HTTP header
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false,Inherited = true)]
	public class HeaderParamAttribute : RestRequestPropertyModificatorAttribute
	{
		/// <summary>
		/// Empty static constructor.
		/// </summary>
		static HeaderParamAttribute()
		{

		}

        /// <summary>
        /// Имя http-заголовка
        /// </summary>
		public string HeaderName { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
		public HeaderParamAttribute(): base()
		{
		}

        /// <summary>
        /// Конструктор
        /// </summary>
		public HeaderParamAttribute(string headerName) : base()
		{
			HeaderName = headerName;
		}

		/// <summary>
		/// Replaces the property with data from HTTP header
		/// </summary>
		public override object ModifyProperty(IPropertyMetaInfo metaInfo, object propertyValue)
		{
			// With no HeaderName, the property name is used as the header name.
			string header = string.IsNullOrEmpty(HeaderName) ? metaInfo.Name : HeaderName;
			// The raw header string is returned without type conversion. When the header is
			// absent, the result is null and replaces propertyValue.
			return HttpContext.Current.Request.Headers[header];
		}
	}
}
