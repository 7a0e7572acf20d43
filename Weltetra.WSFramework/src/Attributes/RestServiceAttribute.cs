namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.WSFramework.Interface;

	/// <summary>
	/// Root attribute of REST service. All other rest attributes can be applied only if this attribute is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface,AllowMultiple = false,Inherited = true)]
	public class RestServiceAttribute : Attribute, IMetaAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RestServiceAttribute(string route)
        {
			// The route is stored as given, without a check for null or empty.
			BaseRoute = route;
        }
		
		/// <summary>
		/// Prefix to URL path for all operations. Not used if RouteProvider is specified.
		/// </summary>
		public string BaseRoute { get; private set; }

		/// <summary>
		/// Format of output messages in ASP.NET style (all operations inspectors expect JSON/XML).
		/// If not specified, GemResponse message is sent as XML or JSON.
		/// </summary>
		public string Produces { get; set; }

		private Type mRouteProvider;

		/// <summary>
		/// Type that inherits from IRestServiceRouteProvider interface. When a new request is coming an instance of this provider is used to determine run-time route.
		/// </summary>
		public Type RouteProvider
		{
			get { return mRouteProvider; }
			set 
			{
				if (value != null)
				{
					// The type is checked when the setter runs, which is when the attribute is
					// built through reflection. A wrong type therefore fails at metadata read
					// time, not on a request.
					if (!typeof(IRestRouteProvider).IsAssignableFrom(value))
					{
						throw new ArgumentException(string.Format("Type {0} doesn't implement {1}", value.ToString(), typeof(IRestRouteProvider).ToString()));
					}
				}
				// Null is accepted and clears the provider.
				mRouteProvider = value; 
			}
		}
	}
}
