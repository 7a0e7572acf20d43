namespace Weltetra.WSFramework.Attributes
{
	using System;

	/// <summary>
	/// Applied to service interface method additionaly with previous attribute(s).
	/// Applying this attribute is causing extended logging of serialized messages.<br/>
	/// </summary>
	/// <remarks><b>Attention!!!</b> Can be applied only on WCF service method. Do not use on REST service method.</remarks>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public class WcfOperationTracingAttribute : System.Attribute
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WcfOperationTracingAttribute()
		{
			// Both directions are on by default. A named argument such as TraceReply = false turns
			// off one side.
			TraceRequest = true;
			TraceReply = true;
		}

		/// <summary>
		/// Default = true. Request is always logged if attribute is found.
		/// </summary>
		public bool TraceRequest { get; set; }

		/// <summary>
		/// Default = true. Reply is always logged if attribute is found.
		/// </summary>
		public bool TraceReply { get; set; }
	}	
}
