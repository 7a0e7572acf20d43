/*
 * Adapts an NLog logger to ILogger by forwarding each level check and each Info, Warn and Error
 * call unchanged to a wrapped instance that is set once in the constructor.
 */
using System;
using Logger = NLog.Logger;

namespace Weltetra.TaldeRa.Core.Logging
{
  internal class NLogLogger : ILogger
  {

    /// <summary>
    /// Never null after construction, so the forwarding members need no check of their own.
    /// </summary>
    private Logger mLogger;

    public bool IsInfoEnabled
    {
      get { return mLogger.IsInfoEnabled; }
    }

    public bool IsWarnEnabled
    {
      get { return mLogger.IsWarnEnabled; }
    }

    public bool IsErrorEnabled
    {
      get { return mLogger.IsErrorEnabled; }
    }

    public NLogLogger(Logger logger)
    {
      if (logger == null)
      {
        throw new ArgumentNullException("logger");
      }
      mLogger = logger;
    }

    public void Info(string message)
    {
      mLogger.Info(message);
    }

    /// <summary>
    /// NLog treats the message as a template that args fill in; no formatting is done here.
    /// </summary>
    public void Info(string message, params object[] args)
    {
      mLogger.Info(message, args);
    }

    public void Warn(string message)
    {
      mLogger.Warn(message);
    }

    public void Warn(string message, params object[] args)
    {
      mLogger.Warn(message, args);
    }

    public void Error(string message)
    {
      mLogger.Error(message);
    }

    public void Error(string message, params object[] args)
    {
      mLogger.Error(message, args);
    }
  }
}
