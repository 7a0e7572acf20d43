namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.WSFramework.Interface;

	/// <summary>
	/// Mandatory attribute that defines HTTP method and route of WCF operation.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false,Inherited=true)]
	public class RestOperationAttribute : System.Attribute, IMetaAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RestOperationAttribute(HttpVerbs httpMethod, string route) : this(httpMethod.ToString(), route) { }
		
		
		/// <summary>
		/// Constructor
		/// </summary>
		public RestOperationAttribute(string httpMethod,string route)
        {
			// An empty method string is also rejected, and it is reported as
			// ArgumentNullException.
			if (string.IsNullOrEmpty(httpMethod))
			{
				throw new ArgumentNullException("httpMethod");
			}

			Route = route;
			// The method is stored upper-cased with the current culture, so "get" and "Get" both
			// become "GET". The HttpVerbs constructor passes the enum member name through the same
			// path.
			HttpMethod = httpMethod.ToUpper();
        }
		
		/// <summary>
		/// Route of this operation. Will be joined with BaseRoute for full path.
		/// </summary>
		public string Route { get;private set; }
		
		/// <summary>
		/// HTTP method that is used in this operation.
		/// </summary>
		public string HttpMethod { get; private set; }

		/// <summary>
		/// Format of output messages in ASP.NET style.
		/// If not specified, value from [RestService] is used.
		/// </summary>
		public string Produces { get; set; }
	}
}
