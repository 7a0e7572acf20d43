/*
 * Keeps one logger per name, built by the subclass's CreateLogger on first request, so repeated
 * requests with a name get the same instance.
 */
using System;
using System.Collections.Concurrent;

namespace Weltetra.TaldeRa.Core.Logging
{
  public abstract class LogManagerBase : ILogManager
  {
    private ConcurrentDictionary<string, ILogger> mLoggers = new ConcurrentDictionary<string, ILogger>();

    public ILogger GetLogger(string name)
    {
      if (name == null)
      {
        throw new ArgumentNullException("name");
      }
      if (String.IsNullOrWhiteSpace(name))
      {
        throw new ArgumentException("name is empty or contains only whitespaces");
      }
      // Under contention CreateLogger may run more than once for a name, but only one result is
      // stored and returned to every caller.
      return mLoggers.GetOrAdd(name, n => CreateLogger(n));
    }

    protected abstract ILogger CreateLogger(string name);

  }
}
