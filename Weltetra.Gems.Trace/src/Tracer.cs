using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Weltetra.Gems.Trace;

namespace Weltetra.Gems.Trace
{
  /// <summary>
  /// Provides basic tracing call context based storage that is normally to bound to thread, but
  /// in case that current code is executing within WCF context it is bound to WCF call context.<para />
  /// It also provides cheap methods for writing information about calls to files in debug directory.<para />
  /// This is not so important for WCF applications where are proper tools, but for correct behavior of
  /// this library within client applications (ASP .NET, static, ...) it is very useful.
  /// </summary>
  public static class Tracer
  {
    /// <summary>
    /// Gets identifier of current logical operation.
    /// </summary>
    /// <value>Identifier of current operation or null if current context is not performing any logical operation.</value>
    [Obsolete("Use CorrelationManager.ActualOperationId instead")]
    public static string CallId
    {
      get
      {
        return CorrelationManager.ActualOperationId;
      }
    }

    /// <summary>
    /// Starts a new logical operation.
    /// (Pushes new operation id to the top of well-known stack which is stored in call context.)
    /// </summary>
    [Obsolete("Use CorrelationManager.StartLogicalOperation instead")]
    public static void StartLogicalOperation()
    {
      CorrelationManager.StartLogicalOperation();
    }

    /// <summary>
    /// Stops the current logical operation.
    /// (Pops operation id from the top of well-known stack which is stored in call context.)
    /// </summary>
    /// <exception cref="System.InvalidOperationException">Thrown if no logical operation is active.</exception>
    [Obsolete("Use CorrelationManager.StopLogicalOperation instead")]
    public static void StopLogicalOperation()
    {
      CorrelationManager.StopLogicalOperation();
    }

    private const string ConfigurationFile = "TracerCfg.xml";

    /// <summary>
    /// Indexed by the TracingLevel value, so it must follow the enum order; None maps to an empty
    /// label.
    /// </summary>
    private static string[] mTraceLevelStrings = { string.Empty, "ERROR  ", "WARNING", "INFO   " };

    /// <summary>
    /// Static field initializers run in textual order, so the file manipulator exists before the
    /// config manager receives it.
    /// </summary>
    private static TraceFileManipulator mFileManipulator = new TraceFileManipulator();
    private static Dictionary<string, TraceSource> mSources = new Dictionary<string, TraceSource>();
    private static TraceConfigManager mConfigManager = new TraceConfigManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile), mFileManipulator);

    private static bool mEnabled;

    internal static bool Enabled
    {
      get
      {
        return mEnabled;
      }
      set
      {
        mEnabled = value;
      }
    }

    internal static Dictionary<string, TraceSource> Sources
    {
      get
      {
        return mSources;
      }
    }

    /// <summary>
    /// Unlike GetSource, a newly created source keeps the default level None from its field without
    /// setting it here.
    /// </summary>
    internal static TraceSource CreateSource(string name)
    {
      lock (mSources)
      {
        TraceSource source;
        if (mSources.TryGetValue(name, out source))
        {
          return source;
        }

        source = new TraceSource(name);
        mSources.Add(name, source);
        return source;
      }
    }

    public static TraceSource GetSource(string name)
    {
      lock (mSources)
      {
        TraceSource source;
        if (mSources.TryGetValue(name, out source))
        {
          return source;
        }

        source = new TraceSource(name);
        // Sources asked for by name but not configured stay silent until a level is assigned.
        source.Level = TraceSource.TracingLevel.None;
        mSources.Add(name, source);
        return source;
      }
    }

    /// <summary>
    /// Determines wheter the trace source can provide output for trace level.
    /// This is useful because expensive string concatenation can be avoided.
    /// </summary>
    public static bool IsTraceSourceEnabled(TraceSource traceSource, TraceSource.TracingLevel traceLevel)
    {
      // A source passes when its level is at least the message level; e.g. level Warning lets
      // Error and Warning through but not Info.
      return traceSource != null &&
            traceLevel != TraceSource.TracingLevel.None &&
            mEnabled &&
            traceSource.Level >= traceLevel;
    }

    public static void Write(string sourceName, string msg, TraceSource.TracingLevel level)
    {
      Write(GetSource(sourceName), msg, level);
    }

    public static void Write(TraceSource source, string msg, TraceSource.TracingLevel level)
    {
      if (IsTraceSourceEnabled(source, level))
      {
        string call_id;
        string res;
        // The lock serializes the archivation check and file append across threads; the operation
        // id is still read from the caller's own context.
        lock (mFileManipulator)
        {
          call_id = CorrelationManager.ActualOperationId;
          // Timestamps are UTC with seven fractional digits, e.g. 2024-01-02T03:04:05.1234567Z.
          res = string.Format("[{0}][{1}][{2}][{3}]{4}", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ"), (call_id != null) ? (call_id) : ("******* No logical operation *******"), mTraceLevelStrings[(byte)level], source.Name, msg);
          mFileManipulator.WriteLine(res);

          if (Debugger.IsAttached)
          {
            System.Diagnostics.Trace.WriteLine("GemsTraceApi > " + res);
          }
        }
      }
    }

    public static void WriteError(string sourceName, string msg)
    {
      Write(sourceName, msg, TraceSource.TracingLevel.Error);
    }

    public static void WriteError(TraceSource source, string msg)
    {
      Write(source, msg, TraceSource.TracingLevel.Error);
    }

    public static void WriteInfo(string sourceName, string msg)
    {
      Write(sourceName, msg, TraceSource.TracingLevel.Info);
    }

    public static void WriteInfo(TraceSource source, string msg)
    {
      Write(source, msg, TraceSource.TracingLevel.Info);
    }

    public static void WriteWarning(string sourceName, string msg)
    {
      Write(sourceName, msg, TraceSource.TracingLevel.Warning);
    }

    public static void WriteWarning(TraceSource source, string msg)
    {
      Write(source, msg, TraceSource.TracingLevel.Warning);
    }
  }
}
