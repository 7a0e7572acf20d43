using System;
using System.IO;
using Weltetra.Gems.Trace;
using Xunit;

namespace Backend.Tests
{
  public class TraceTests
  {
    [Fact]
    public void TracerWritesEnabledLevelsOfConfiguredSourcesOnly()
    {
      // TracerCfg.xml beside the program: traceDir "Trace", source "Weltetra" at level Error.
      string marker = Guid.NewGuid().ToString("N");
      Tracer.WriteError("Weltetra", "error " + marker);
      Tracer.WriteInfo("Weltetra", "info " + marker);
      Tracer.WriteError("Unconfigured", "other " + marker);

      string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Trace", "current_trace.log"));
      Assert.Contains("[ERROR  ][Weltetra]error " + marker, log);
      Assert.DoesNotContain("info " + marker, log);
      Assert.DoesNotContain("other " + marker, log);
    }

    [Fact]
    public void StopwatchDisposedWithoutBeginLeavesTheContextAsItWas()
    {
      OperationStopwatch current = OperationStopwatch.Current;
      using (new OperationStopwatch("Weltetra"))
      {
      }
      Assert.Same(current, OperationStopwatch.Current);
    }
  }
}
