using System;
using System.Collections;

namespace Weltetra.Gems.Trace
{
  /// <summary>
  /// Provides operations for correlating logical operations and activities.
  /// </summary>
  public static class CorrelationManager
  {
    /// <summary>
    /// Gets the identifier of the current active logical operation.
    /// </summary>
    /// <value>The <b>string</b> holding logical operation id.</value>
    public static string ActualOperationId
    {
      get
      {
        // With no logical operation active this yields null; Tracer prints a placeholder in that
        // case.
        if (0 < LogicalOperationStack.Count)
        {
          return (string)LogicalOperationStack.Peek();
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Starts a new logical operation.
    /// (Pushes new operation id to the top of well-known stack which is stored in call context.)
    /// </summary>
    public static void StartLogicalOperation()
    {
      LogicalOperationStack.Push(Guid.NewGuid().ToString());
    }

    /// <summary>
    /// Stops the current logical operation.
    /// (Pops operation id from the top of well-known stack which is stored in call context.)
    /// </summary>
    /// <exception cref="System.InvalidOperationException">Thrown if no logical operation is active.</exception>
    public static void StopLogicalOperation()
    {
      if (LogicalOperationStack.Count == 0)
      {
        throw new InvalidOperationException("Unable to stop logical operation because no logical operation is currently active");
      }

      // Pops the innermost operation only; nested starts must be stopped in reverse order.
      LogicalOperationStack.Pop();
    }

    /// <summary>
    /// The stack is created lazily in whichever context is current, so each WCF operation, web
    /// request or thread gets its own independent stack of operation ids.
    /// </summary>
    private static Stack LogicalOperationStack
    {
      get
      {
        Stack operationStack = (Stack)CallContextManager.GetData(OperationStackCallContextItemName);

        if (operationStack == null)
        {
          operationStack = new Stack();
          CallContextManager.SetData(OperationStackCallContextItemName, operationStack);
        }

        return operationStack;
      }
    }

    private static readonly string OperationStackCallContextItemName = "GemsTraceApi.CorrelationManagerSlot";
  }
}
