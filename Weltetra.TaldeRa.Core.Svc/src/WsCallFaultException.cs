using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Represents WS method call fault stripped of WCF proxy type dependency
	/// </summary>
	[Serializable]
	public class WsCallFaultException : Exception
	{
		/// <summary>
		/// Web service faulted by throwing an exception declared in WSDL
		/// </summary>
		/// <param name="inner">Upstub method call fault exception</param>
		public WsCallFaultException(FaultException inner)
			: base(GetMessage(inner), inner)
		{
			if (inner == null) { throw new ArgumentNullException("inner"); }

			FaultDetail = ExtractFaultDetail(inner);
		}

		/// <summary>
		/// Exception object that has been WSDL-declared and thrown by the web service at runtime
		/// </summary>
		public object FaultDetail { get; private set; }

		/// <summary>Initializes a new instance of the <see cref="T:System.Exception" /> class with serialized data.</summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
		/// <exception cref="T:System.ArgumentNullException">The <paramref name="info" /> parameter is null.</exception>
		/// <exception cref="T:System.Runtime.Serialization.SerializationException">The class name is null or <see cref="P:System.Exception.HResult" /> is zero (0).</exception>
		protected WsCallFaultException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		private static string GetMessage(FaultException ex)
		{
			if (ex == null) { throw new ArgumentNullException("ex"); }

			var fault = ex.CreateMessageFault();
			// fault info to string
			if (fault.HasDetail)
			{
				using (var detailReader = fault.GetReaderAtDetailContents())
				{
					var detail = detailReader.ReadInnerXml();
					return ex.Message + " Detail = " + detail;
				}
			}
			return ex.Message;
		}

		/// <summary>
		/// Extracts Detail property from FaultException (as it is not directly accessible from FaultException as inheritting classtype due to generics)
		/// </summary>
		/// <param name="ex">Source exception</param>
		/// <returns>FaultException.Detail or null if not found</returns>
		private static object ExtractFaultDetail(FaultException ex)
		{
			var prop = ex.GetType().GetProperty("Detail");
			if (prop != null)
			{
				return prop.GetValue(ex, null);
			}
			return null;
		}
	}
}
