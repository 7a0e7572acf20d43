/*
 * Contract for handing out loggers by name.
 */
namespace Weltetra.TaldeRa.Core.Logging
{
  public interface ILogManager
  {
    ILogger GetLogger(string name);
  }
}
