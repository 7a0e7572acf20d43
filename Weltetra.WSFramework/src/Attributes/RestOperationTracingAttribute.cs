namespace Weltetra.WSFramework.Attributes
{
	using System;
	using Weltetra.WSFramework.Interface;

	/// <summary>
	/// Applied to service interface method additionaly with previous attribute(s).
	/// Applying this attribute is causuing extended logging of serialized messages.<br/>
	/// In appsettings there must be someconfiguration to setup detailed logging:
	/// <c>
	/// &lt;add key=&quot;ComponentRegistry.Component.RestCompositeOperationInspector.0&quot; value=&quot;RestTracingOperationInspector&quot; /&gt; 
	/// &lt;add key=&quot;ComponentRegistry.Component.RestTracingOperationInspector.0&quot; value=&quot;IRestOperationTracingInfoProvider;RestTracingOperationInspector&quot; /&gt; 
	/// &lt;add key=&quot;ComponentRegistry.Component.IRestOperationTracingInfoProvider.0&quot; value=&quot;RestOperationTracingInfoProvider;RestOperationTracingInfoProvider&quot; /&gt; 
	/// </c>
	/// </summary>
	/// <remarks><b>Attention!!!</b> Can be applied only on REST service method. Do not use on WCF service method.</remarks>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class RestOperationTracingAttribute : System.Attribute, IMetaAttribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public RestOperationTracingAttribute()
		{
			// All four flags are on by default and can be turned off one by one. For example,
			// [RestOperationTracing(TraceXmlRequest = false, TraceXmlReply = false)] keeps only
			// the non-XML request and reply traces.
			TraceRequest = true;
			TraceReply = true;
			TraceXmlRequest = true;
			TraceXmlReply = true;
		}

		/// <summary>
		/// Default = true. Request is always logged if attribute is found.
		/// </summary>
		public bool TraceRequest { get; set; }

		/// <summary>
		/// Default = true. Reply is always logged if attribute is found.
		/// </summary>
		public bool TraceReply { get; set; }

		/// <summary>
		/// Default = true. XmlRequst is always logged if attribute is found.
		/// </summary>
		public bool TraceXmlRequest { get; set; }

		/// <summary>
		/// Default = true. XmlReply is always logged if attribute is found.
		/// </summary>
		public bool TraceXmlReply { get; set; }
	}

}
