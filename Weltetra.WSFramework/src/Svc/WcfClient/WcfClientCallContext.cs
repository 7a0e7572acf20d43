using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Channels;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc.WcfClient
{
  /// <summary>
  /// Provides access to context information for the current WCF client call request.
  /// </summary>
  public class WcfClientCallContext
  {
    #region Attributes

    private string mAction;

    private Dictionary<string, object> mCustomData;

    private OperationStopwatch mOperationStopwatch;

    #endregion

    #region Properties

    /// <summary>
    /// Name of WCF method which is called.
    /// </summary>
    public string Action { get { return mAction; } }

    /// <summary>
    /// Stopwatch for measuring WCF call.
    /// </summary>
    public OperationStopwatch OperationStopwatch { get { return mOperationStopwatch; } }

    #endregion

    #region .ctor

    /// <summary>
    /// Constructor from WCF message.
    /// </summary>
    /// <param name="request"></param>
    /// <param name="stopwatchTraceSource">
    /// If not specified, <see cref="OperationStopwatch"/> is not initialized.
    /// </param>
    public WcfClientCallContext(Message request, TraceSource stopwatchTraceSource)
    {
      // The action header is required; a missing action is rejected at construction.
      if (request == null)
        throw new ArgumentNullException("request");
      mAction = request.Headers.Action;
      if (string.IsNullOrEmpty(mAction))
        throw new ArgumentNullException(mAction);
      // With no trace source, OperationStopwatch stays null and callers must check it before
      // timing.
      if (stopwatchTraceSource != null)
        mOperationStopwatch = new OperationStopwatch(stopwatchTraceSource);
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Returns any custom data added by client.
    /// </summary>
    /// <param name="dataName"></param>
    /// <returns>
    /// Value which has been added with <see cref="AddCustomData"/> or null.
    /// </returns>
    public object GetCustomData(string dataName)
    {
      if (string.IsNullOrEmpty(dataName))
        throw new ArgumentNullException("dataName");
      // The dictionary is created only on first add, so lookups before any add return null.
      if (mCustomData == null)
        return null;
      object value;
      mCustomData.TryGetValue(dataName, out value);
      return value;
    }

    /// <summary>
    /// Adds custom data for propagation to end point.
    /// </summary>
    /// <param name="dataName"></param>
    /// <param name="data"></param>
    public void AddCustomData(string dataName, object data)
    {
      if (string.IsNullOrEmpty(dataName))
        throw new ArgumentNullException("dataName");
      if (mCustomData == null)
        mCustomData = new Dictionary<string, object>();
      // Dictionary.Add throws on a duplicate name; an existing entry is never overwritten.
      mCustomData.Add(dataName, data);
    }

    #endregion
  }
}
