/*
 * Holds the process-wide log manager that WcfLoggingBehaviorAttribute needs; Init must be called
 * once, before any host applies that behavior.
 */
using Weltetra.TaldeRa.Core.Logging;
using System;

namespace Weltetra.TaldeRa.Core.Svc
{
  public static class WcfLoggingSettings
  {
    public static ILogManager LogManager { get; private set; }

    public static bool IsInitialized { get { return LogManager != null; } }

    public static void Init(ILogManager logManager)
    {
      // This check runs before the null check, so a second Init fails even with a null argument.
      if (IsInitialized)
      {
        throw new InvalidOperationException("Already initialized");
      }
      if (logManager == null)
      {
        throw new ArgumentNullException("logManager");
      }

      LogManager = logManager;
    }

    public static void CheckIsInitialized()
    {
      if (!IsInitialized)
      {
        throw new InvalidOperationException("WcfLoggingSettings has not yet been initialized. Call WcfLoggingSettings.Init in Global.asax");
      }
    }
  }
}
