using System;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;

namespace Weltetra.WSFramework.Svc.WcfClient
{
  /// <summary>
  /// Used to pass original service faults.
  /// </summary>
  [Serializable]
  public class WsCallFaultException : Exception
  {
    /// <summary>
    /// Service contract match for the raised fault.
    /// </summary>
    public object FaultDetail { get; private set; }


    /// <summary>
    /// Create an converted exception with the original fault detail.
    /// </summary>
    /// <param name="inner">service fault</param>
    public WsCallFaultException(System.ServiceModel.FaultException inner)
      : base(GetMessage(inner), inner)
    {
      if (inner == null)
        throw new ArgumentNullException("inner");

      // FaultDetail is only set here; the serialization constructor leaves it null.
      FaultDetail = ExtractFaultDetail(inner);
    }

    /// <summary>
    /// Serialization constructor.
    /// </summary>
    protected WsCallFaultException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {}

    /// <summary>
    /// Get message including toString (XmlDetail) of the service fault information.
    /// </summary>
    /// <param name="ex">service fault</param>
    /// <returns>exception message with service fault details</returns>
    private static string GetMessage(System.ServiceModel.FaultException ex)
    {
      // This runs inside the base constructor call, before the constructor body, so a null fault
      // is rejected here first.
      if (ex == null)
        throw new ArgumentNullException("ex");

      MessageFault fault = ex.CreateMessageFault();
      if (fault.HasDetail)
      {
        // The reader sits at the detail contents and is disposed once the inner XML is read.
        using (var reader = fault.GetReaderAtDetailContents())
        {
          var innerXml = reader.ReadInnerXml();
          return ex.Message + " Detail = " + innerXml;
        }
      }
      else
        return ex.Message;
    }

    /// <summary>
    /// Extract service contract fault detail into an object.
    /// Use: FaultException needs to be narrowed by corresponding contract type via Detail.
    /// </summary>
    /// <param name="ex">service fault</param>
    /// <returns>service fault detail</returns>
    private static object ExtractFaultDetail(System.ServiceModel.FaultException ex)
    {
      // Detail is declared only on the generic FaultException<TDetail>, so the runtime type is
      // searched by reflection; a plain FaultException has no such property and yields null.
      var pi = ex.GetType().GetProperty("Detail");
      if (pi != null)
        return pi.GetValue(ex, null);
      else
        return null;
    }

  }
}
