/*
 * Supplies LogManagerBase with loggers that wrap the NLog logger of the same name.
 */
using LogManager = NLog.LogManager;

namespace Weltetra.TaldeRa.Core.Logging
{
  public class NLogManager : LogManagerBase
  {
    protected override ILogger CreateLogger(string name)
    {
      return new NLogLogger(LogManager.GetLogger(name));
    }
  }
}
