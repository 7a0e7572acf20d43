using NLog;
using NLog.Config;
using NLog.Targets;
using Weltetra.TaldeRa.Core.Logging;
using Xunit;

namespace Backend.Tests
{
  public class LoggingTests
  {
    [Fact]
    public void NLogManagerLoggerWritesThroughNLog()
    {
      var target = new MemoryTarget { Layout = "${level}|${logger}|${message}" };
      var config = new LoggingConfiguration();
      config.AddRule(LogLevel.Warn, LogLevel.Fatal, target);
      LogManager.Configuration = config;

      Weltetra.TaldeRa.Core.Logging.ILogger logger = new NLogManager().GetLogger("Backend.Tests");
      logger.Warn("value {0}", 42);
      logger.Info("not written");

      Assert.True(logger.IsWarnEnabled);
      Assert.False(logger.IsInfoEnabled);
      Assert.Equal(new[] { "Warn|Backend.Tests|value 42" }, target.Logs);
    }
  }
}
