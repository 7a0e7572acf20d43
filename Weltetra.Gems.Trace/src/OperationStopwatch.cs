using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Weltetra.Gems.Trace
{
  /// <summary>
  /// Provides very simple means for measurement and tracing method invocation and time elapsed in particular method.
  /// </summary>
  public class OperationStopwatch : IDisposable
  {
    ///<summary>
    /// Gets or sets the Source for tracing.
    ///</summary>
    public TraceSource TraceSource
    {
      get { return mTraceSource; }
      set { mTraceSource = value; }
    }

    ///<summary>
    /// Gets the instance of OperationStopwatch object that is currently started in current context.
    ///</summary>
    public static OperationStopwatch Current
    {
      get
      {
        List<OperationStopwatch> stack = StopwatchStack;
        // The most recently constructed stopwatch that has not ended is the current one; null when
        // none is open in this context.
        return stack.Count == 0 ? null : stack[stack.Count - 1];
      }
    }

    private static readonly string StopwatchIdCallContextItemName = "GemsTraceApi.OperationStopwatchId";
    private static readonly string StopwatchStackCallContextItemName = "GemsTraceApi.OperationStopwatchStack";

    private Stopwatch mStopwatch;
    private int mId;
    private TraceSource mTraceSource;
    private bool mDisposed;
    private bool mHasBegun;
    private bool mHasEnded;
    private string mOperationName;
    private TraceSource.TracingLevel mDefaultTracingLevel = TraceSource.TracingLevel.Info;

    public TraceSource.TracingLevel TracingLevel
    {
      get { return mDefaultTracingLevel; }
      set { mDefaultTracingLevel = value; }
    }

    /// <summary>
    /// Creates new instance of OperationStopwatch object which should be used for single operation only.
    /// </summary>
    /// <param name="traceSource">Trace Source To Use.</param>
    public OperationStopwatch(TraceSource traceSource)
    {
      mTraceSource = traceSource;
      mId = GenerateId();
      mStopwatch = new Stopwatch();

      // Every instance is pushed onto the per-context stack at construction, even before Begin,
      // and leaves it only in End.
      StopwatchStack.Add(this);
    }

    /// <summary>
    /// Creates new instance of OperationStopwatch object and starts counting the execution time.
    /// </summary>
    /// <param name="traceSource">Trace Source To Use.</param>
    /// <param name="operationName">Name of the operation which will be traced.</param>
    /// <param name="msg">Information about the operation.</param>
    public OperationStopwatch(TraceSource traceSource, string operationName, string msg)
      : this(traceSource)
    {
      Begin(operationName, msg);
    }

    /// <summary>
    /// Creates new instance of OperationStopwatch object and starts counting the execution time.
    /// </summary>
    /// <param name="traceSource">Trace Source To Use.</param>
    /// <param name="operationName">Name of the operation which will be traced.</param>
    public OperationStopwatch(TraceSource traceSource, string operationName)
      : this(traceSource, operationName, null)
    {
    }

    /// <summary>
    /// Creates new OperationStopwatch with tracing povided by source with specified name. 
    /// </summary>
    /// <param name="traceSource">The name of the Trace Source that will be used.</param>
    public OperationStopwatch(string traceSource)
      : this(Tracer.GetSource(traceSource))
    {
    }

    /// <summary>
    /// Creates new instance of OperationStopwatch object and starts counting the execution time.
    /// </summary>
    /// <param name="traceSource">Tracer source name.</param>
    /// <param name="operationName">Name of the operation which will be traced.</param>
    /// <param name="msg">Information about the operation.</param>
    public OperationStopwatch(string traceSource, string operationName, string msg)
      : this(Tracer.GetSource(traceSource), operationName, msg)
    {
    }

    /// <summary>
    /// Creates new instance of OperationStopwatch object and starts counting the execution time.
    /// </summary>
    /// <param name="traceSource">Tracer source name.</param>
    /// <param name="operationName">Name of the operation which will be traced.</param>
    public OperationStopwatch(string traceSource, string operationName)
      : this(Tracer.GetSource(traceSource), operationName)
    {
    }

    /// <summary>
    /// Starts tracing of this operation. Previously stopped stopwatch can be started again.
    /// </summary>
    /// <param name="operationName">Name of the operation which will be traced.</param>
    public void Begin(string operationName)
    {
      Begin(operationName, null);
    }

    /// <summary>
    /// Starts tracing of this operation. Previously stopped stopwatch can be started again.
    /// </summary>
    /// <param name="operationName">Name of the operation which will be traced.</param>
    /// <param name="msg">Information about the operation.</param>
    public void Begin(string operationName, string msg)
    {
      // Order matters: an ended stopwatch reports "already ended" rather than "already begun",
      // because End requires Begin to have run.
      if (mHasEnded)
      {
        throw new InvalidOperationException(string.Format("OperationStopwatch '{0}' has already ended. It can't be started again", mOperationName));
      }

      if (mHasBegun)
      {
        throw new InvalidOperationException(string.Format("OperationStopwatch '{0}' begin has been already called", mOperationName));
      }

      // The timer starts before the begin line is written, so the write time is included in the
      // duration.
      mStopwatch.Start();
      mOperationName = operationName;
      Tracer.Write(mTraceSource, string.Format("> [{0}] oper:'{1}' {2}", mId.ToString(), mOperationName, msg), TracingLevel);
      // Set last, so a failure while writing leaves the stopwatch not begun and Begin may be
      // retried.
      mHasBegun = true;
    }

    /// <summary>
    /// Stops timer of this operation without specific msg.
    /// </summary>
    public void End()
    {
      End(null);
    }

    /// <summary>
    /// Stops timer of this operation.
    /// </summary>
    /// <param name="msg">Information about the operation.</param>
    public void End(string msg)
    {
      // End on a never-begun stopwatch throws and leaves it on the stack; Dispose instead removes
      // it without ending.
      CheckBegin();
      CheckEnd();

      // Marked ended before trace output, so a failing write cannot make a second End succeed.
      mHasEnded = true;
      mStopwatch.Stop();

      List<OperationStopwatch> stack = StopwatchStack;
      if (stack.Count > 0)
      {
        int lastStopwatchIndex = stack.Count - 1;

        // optimized removal of last element which works in most scenarios
        if (this == stack[lastStopwatchIndex])
        {
          // Stopwatches ended out of nesting order fall through to a linear removal.
          stack.RemoveAt(lastStopwatchIndex);
        }
        else
        {
          // less optimized removal which uses default equality comparator
          stack.Remove(this);
        }
      }

      // Elapsed is a TimeSpan, printed as e.g. 00:00:01.2345678.
      Tracer.Write(mTraceSource, string.Format("< [{0}] oper:'{1}' dur:'{2}' {3}", mId, mOperationName, mStopwatch.Elapsed, msg), TracingLevel);
    }

    /// <summary>
    /// Writes the information message with elapsed time for this operation.
    /// </summary>
    /// <param name="msg">Information about the operation.</param>
    public void WriteInfo(string msg)
    {
      WriteInfo(mTraceSource, msg);
    }

    /// <summary>
    /// Writes the information message with elapsed time for this operation.
    /// </summary>
    /// <param name="traceSource">Name of the TraceSource which will be used.</param>
    /// <param name="msg">Information about the operation.</param>
    public void WriteInfo(TraceSource traceSource, string msg)
    {
      Write(traceSource, msg, TraceSource.TracingLevel.Info);
    }

    /// <summary>
    /// Writes warning message with elapsed time for this operation.
    /// </summary>
    /// <param name="msg">Information about the operation.</param>
    public void WriteWarning(string msg)
    {
      WriteWarning(mTraceSource, msg);
    }

    /// <summary>
    /// Writes warning message with elapsed time for this operation.
    /// </summary>
    /// <param name="traceSource">Name of the TraceSource which will be used.</param>
    /// <param name="msg">Information about the operation.</param>
    public void WriteWarning(TraceSource traceSource, string msg)
    {
      Write(traceSource, msg, TraceSource.TracingLevel.Warning);
    }

    /// <summary>
    /// Writes error message with elapsed time for this operation.
    /// </summary>
    /// <param name="msg">Information about the error.</param>
    public void WriteError(string msg)
    {
      WriteError(mTraceSource, msg);
    }

    /// <summary>
    /// Writes error message with elapsed time for this operation.
    /// </summary>
    /// <param name="traceSource">Name of the TraceSource which will be used.</param>
    /// <param name="msg">Information about the error.</param>
    public void WriteError(TraceSource traceSource, string msg)
    {
      Write(traceSource, msg, TraceSource.TracingLevel.Error);
    }

    /// <summary>
    /// Writes msg of selected TracingLevel for this operation.
    /// </summary>
    /// <param name="level">Trace Level used for the output message.</param>
    /// <param name="msg">Information about the error.</param>
    public void Write(string msg, TraceSource.TracingLevel level)
    {
      Write(mTraceSource, msg, level);
    }

    /// <summary>
    /// Writes msg of defalt (TracingLevel.Info) TracingLevel for this operation.
    /// </summary>
    /// <param name="msg">Information about the error.</param>
    public void Write(string msg)
    {
      Write(mTraceSource, msg);
    }

    /// <summary>
    /// Writes msg of default (TracingLevel.Info) TracingLevel for this operation.
    /// </summary>
    /// <param name="traceSource">Name of the TraceSource which will be used.</param>
    /// <param name="msg">Information about the error.</param>
    public void Write(TraceSource traceSource, string msg)
    {
      Write(traceSource, msg, TracingLevel);
    }

    /// <summary>
    /// Writes the message for this operation.
    /// </summary>
    /// <param name="traceSource">Name of the TraceSource which will be used.</param>
    /// <param name="msg">Information about the operation.</param>
    /// <param name="level">Trace Level used for the output message.</param>
    public void Write(TraceSource traceSource, string msg, TraceSource.TracingLevel level)
    {
      // Intermediate messages are only allowed between Begin and End.
      CheckBegin();
      CheckEnd();

      Tracer.Write(traceSource, string.Format("[{0}] {1}", mId.ToString(), msg), level);
    }

    /// <summary>
    /// Finalizes current operation and releases all unmanaged resources associated 
    /// with it.
    /// </summary>
    /// <exception cref="ObjectDisposedException">Is raised 
    /// if instance is already disposed before.</exception>
    public void Dispose()
    {
      // dispose called first time
      if (!mDisposed)
      {
        // Dispose ends an open stopwatch, so a using block traces the end line even on exceptions;
        // a second Dispose throws.
        if (!mHasEnded)
        {
          if (mHasBegun)
          {
            End();
          }
          else
          {
            StopwatchStack.Remove(this);
          }
        }

        mDisposed = true;
      }
        // dispose already called -> issue exception
      else
      {
        throw new ObjectDisposedException("OperationStopwatch");
      }
    }

    /// <summary>
    /// Ids count up per context starting at 1, e.g. the third stopwatch in one web request gets 3;
    /// they are not unique across contexts.
    /// </summary>
    private int GenerateId()
    {
      object currentId = CallContextManager.GetData(StopwatchIdCallContextItemName);
      int ret;

      if (currentId == null)
      {
        ret = 0;
      }
      else
      {
        ret = (int)currentId;
      }

      // The pre-increment stores and returns the same new value.
      CallContextManager.SetData(StopwatchIdCallContextItemName, ++ret);

      return ret;
    }

    private void CheckBegin()
    {
      if (!mHasBegun)
      {
        throw new InvalidOperationException(string.Format("OperationStopwatch '{0}' begin has not been called", mOperationName));
      }
    }

    private void CheckEnd()
    {
      if (mHasEnded)
      {
        throw new InvalidOperationException(string.Format("OperationStopwatch '{0}' has been already ended", mOperationName));
      }
    }

    /// <summary>
    /// Provides cheap acces to a properrty telling whether this operation has already been started.
    /// </summary>
    public bool HasBegun
    {
      get
      {
        return mHasBegun;
      }
    }

    /// <summary>
    /// Provides cheap acces to a properrty telling whether this operation has already been ended.
    /// </summary>
    public bool HasEnded
    {
      get
      {
        return mHasEnded;
      }
    }

    /// <summary>
    /// Lazily created per context, like the correlation stack.
    /// </summary>
    private static List<OperationStopwatch> StopwatchStack
    {
      get
      {
        object unTypedStack = CallContextManager.GetData(StopwatchStackCallContextItemName);
        List<OperationStopwatch> stack;

        if (unTypedStack == null)
        {
          stack = new List<OperationStopwatch>();
          CallContextManager.SetData(StopwatchStackCallContextItemName, stack);
        }
        else
        {
          stack = (List<OperationStopwatch>)unTypedStack;
        }

        return stack;
      }
    }
  }
}
