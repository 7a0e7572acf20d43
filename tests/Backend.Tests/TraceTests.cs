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

      // A new traceDir (TraceConfigManager sets it on the tracer's file): the old file is archived
      // in its own folder, and the new folder's log keeps its lines.
      Type manipulatorType = typeof(Tracer).Assembly.GetType("Weltetra.Gems.Trace.TraceFileManipulator");
      object manipulator = Activator.CreateInstance(manipulatorType, true);
      string oldDir = Path.Combine(Path.GetTempPath(), "trace-old-" + marker), newDir = Path.Combine(Path.GetTempPath(), "trace-new-" + marker);
      Directory.CreateDirectory(newDir);
      File.WriteAllText(Path.Combine(newDir, "current_trace.log"), "earlier line\n");
      manipulatorType.GetProperty("Directory").SetValue(manipulator, oldDir);
      manipulatorType.GetMethod("WriteLine").Invoke(manipulator, new object[] { "old line" });
      manipulatorType.GetProperty("Directory").SetValue(manipulator, newDir);
      Assert.Equal("earlier line\n", File.ReadAllText(Path.Combine(newDir, "current_trace.log")));
      Assert.Single(Directory.GetFiles(Path.Combine(oldDir, "TraceArchive"), "*.log", SearchOption.AllDirectories));
      Directory.Delete(oldDir, true);
      Directory.Delete(newDir, true);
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
