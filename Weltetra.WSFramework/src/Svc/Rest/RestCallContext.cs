using System;
using System.Web.Routing;

#if !SILVERLIGHT
#endif

namespace Weltetra.WSFramework.Svc.Rest
{
  /// <summary>
  /// Provides access to context information for the current REST call.
  /// </summary>
#if !SILVERLIGHT
  /// Context is stored in CallContext. Right flow of CallContext is guaranteed.
#endif
  public class RestCallContext
  {
    #region DataSlotName

    private static readonly string DataSlotName = "RestCallContext";

    #endregion

    #region Factory and accessors properties

    /// <summary>
    /// Instance for the current REST call.
    /// </summary>
    public static RestCallContext Current
    {
      get
      {
        //Data is set in <see cref="RestOperationHandlerContext"/>.
        return (RestCallContext)CallContextManager.GetData(DataSlotName);
      }
    }

    #endregion

    #region Factory initilizer method

    /// <summary>
    /// Called by <see cref="RestOperationHandlerContext"/> to initialize instance.
    /// </summary>
    /// <param name="routeData"></param>
    /// <param name="requestSerializer"></param>
    /// <param name="responseSerializer"></param>
    /// <param name="xmlSerializer"></param>
    /// <param name="restCallDebugOutput"></param>
    /// <param name="restServiceDesc"></param>
    /// <param name="restServiceOperationDesc"></param>
    /// <param name="requestContentType"></param>
    /// <param name="responseContentType"></param>
    /// <returns></returns>
    public static RestCallContext Init(RouteData routeData,
      WSFramework.Interface.IRestMsgSerializer requestSerializer,
      WSFramework.Interface.IRestMsgSerializer responseSerializer,
      WSFramework.Interface.IRestXmlMsgSerializer xmlSerializer,
      WSFramework.Interface.IRestCallDebugOutput restCallDebugOutput,
      WSFramework.Interface.IRestServiceDesc restServiceDesc,
      WSFramework.Interface.IRestServiceOperationDesc restServiceOperationDesc,
      RestContentType requestContentType, RestContentType responseContentType)
    {
      if (Current != null)
        throw new InvalidOperationException("Context has been already initialized");
      if (routeData == null)
        throw new ArgumentNullException("routeData");
      if (responseSerializer == null)
        throw new ArgumentNullException("responseSerializer");
      if (xmlSerializer == null)
        throw new ArgumentNullException("xmlSerializer");
      if (restServiceDesc == null)
        throw new ArgumentNullException("restServiceDesc");
      if (restServiceOperationDesc == null)
        throw new ArgumentNullException("restServiceOperationDesc");
      RestCallContext context = new RestCallContext();
      context.Route = (RestRoute)routeData.Route;
      context.RouteData = routeData;
      context.RequestSerializer = requestSerializer;
      context.ResponseSerializer = responseSerializer;
      context.XmlSerializer = xmlSerializer;
      context.RestCallDebugOutput = restCallDebugOutput;
      context.ServiceDesc = restServiceDesc;
      context.OperationDesc = restServiceOperationDesc;
      context.RequestContentType = requestContentType;
      context.ResponseContentType = responseContentType;
      CallContextManager.SetData(DataSlotName, context);
      return context;
    }

    #endregion

    #region Properties

    /// <summary>
    /// REST route of operation.
    /// </summary>
    public RestRoute Route { get; private set; }

    /// <summary>
    /// Route data of operation.
    /// </summary>
    public RouteData RouteData { get; private set; }

    /// <summary>
    /// Request message serializer.
    /// </summary>
    public WSFramework.Interface.IRestMsgSerializer RequestSerializer { get; private set; }

    /// <summary>
    /// Response message serializer.
    /// </summary>
    public WSFramework.Interface.IRestMsgSerializer ResponseSerializer { get; private set; }

    /// <summary>
    /// Response message serializer. XML is always available.
    /// </summary>
    public WSFramework.Interface.IRestXmlMsgSerializer XmlSerializer { get; private set; }

    ///<summary>
    /// Service operation descriptor
    ///</summary>
    public WSFramework.Interface.IRestServiceDesc ServiceDesc { get; private set; }

    /// <summary>
    /// Service operation descriptor
    /// </summary>
    public WSFramework.Interface.IRestServiceOperationDesc OperationDesc { get; private set; }

    /// <summary>
    /// Request content type.
    /// </summary>
    public RestContentType RequestContentType { get; private set; }

    /// <summary>
    /// Response content type.
    /// </summary>
    public RestContentType ResponseContentType { get; private set; }

    /// <summary>
    /// Whether debugging is currently enabled.
    /// </summary>
    public bool IsRestCallDebugEnabled
    {
      get { return (null != this.RestCallDebugOutput); }
    }

    /// <summary>
    /// Instance used for debug output of the current REST call.
    /// </summary>
    public WSFramework.Interface.IRestCallDebugOutput RestCallDebugOutput { get; private set; }

    #endregion

    #region .ctor

    /// <summary>
    /// Should be instantiated only in <see cref="Init"/> method.
    /// </summary>
    private RestCallContext()
    {
    } 

    #endregion
  }
}
