using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Web;

namespace Weltetra.Gems.Trace
{
  /// <summary>
  /// Implements thread and call context local storage that transparently switch between context types
  /// to support multiple threading models in framework infrastructure.
  /// </summary>
  /// <remarks>
  /// Regular .NET applications use call context local storage, which is thread local in single threaded execution.<para />
  /// ASP .NET applications use HTTP-request based context local storage.<para />
  /// WCF / Workflow Framework applications use operation context local storage.
  /// </remarks>
  internal class CallContextManager : IExtension<OperationContext>
  {
    /// <summary>
    /// WCF is checked before HttpContext, so in ASP.NET-compatible WCF hosting the operation
    /// context wins over the request items.
    /// </summary>
    private static bool IsInWcfContext { get { return null != OperationContext.Current; } }

    /// <summary>
    /// Saves data into tracing call context.
    /// </summary>
    /// <param name="name">Well-known name of variable that has to be unique in scope of GemsTraceApi.</param>
    /// <param name="value">Value which uniquely corresponds to invocation request context.</param>
    /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="name"/> is null.</exception>
    public static void SetData(string name, object value)
    {
      // Empty names are rejected too, although the exception says the argument is null.
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException("name");
      }

      if (IsInWcfContext)
      {
        CallContextManager context = GetCallContextManagerFromOperationContext();
        context.mContextData[name] = value;
      }
      else if (HttpContext.Current != null)
      {
        HttpContext.Current.Items[name] = value;
      }
      else
      {
        // Named data slots are per thread, so values stored here do not follow work that continues
        // on another thread.
        Thread.SetData(Thread.GetNamedDataSlot(name), value);
      }
    }


    /// <summary>
    /// Gets data from tracing call context.
    /// </summary>
    /// <param name="name">Well-known name of variable that has to be unique in scope of GemsTraceApi.</param>
    /// <returns>Value which uniquely corresponds to invocation request context.</returns>
    /// <exception cref="System.ArgumentNullException">Thrown if <paramref name="name"/> is null.</exception>
    public static object GetData(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentNullException("name");
      }

      if (IsInWcfContext)
      {
        CallContextManager context = GetCallContextManagerFromOperationContext();

        object retVal;
        // A missing key yields null, matching what HttpContext.Items and thread slots return for
        // unknown names.
        if (context.mContextData.TryGetValue(name, out retVal))
        {
          return retVal;
        }
        else
        {
          return null;
        }
      }
      else if (HttpContext.Current != null)
      {
        return HttpContext.Current.Items[name];
      }
      else
      {
        return Thread.GetData(Thread.GetNamedDataSlot(name));
      }
    }

    #region Implementation of IExtension<OperationContext>

    public void Attach(OperationContext owner)
    {
      // nothing to do here
    }

    public void Detach(OperationContext owner)
    {
      // nothing to do here
    }

    #endregion

    private CallContextManager()
    {
    }

    private Dictionary<string, object> mContextData = new Dictionary<string, object>();

    /// <summary>
    /// One instance is attached per OperationContext and found again by type, so all names for one
    /// WCF call share a single dictionary that goes away with the context.
    /// </summary>
    private static CallContextManager GetCallContextManagerFromOperationContext()
    {
      CallContextManager localContext = OperationContext.Current.Extensions.Find<CallContextManager>();

      if (localContext == null)
      {
        localContext = new CallContextManager();
        OperationContext.Current.Extensions.Add(localContext);
      }

      return localContext;
    }
  }
}
