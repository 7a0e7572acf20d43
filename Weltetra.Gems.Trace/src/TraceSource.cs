/*
 * Names a trace source and holds its maximum level; Tracer writes a message only when Level is at
 * least the message's level, so None suppresses everything.
 */
namespace Weltetra.Gems.Trace
{
  public class TraceSource
  {
    public enum TracingLevel
    {
      None = 0,
      Error = 1,
      Warning = 2,
      Info = 3,
    }

    public string Name
    {
      get
      {
        return mName;
      }
    }

    public TracingLevel Level
    {
      get
      {
        return mLevel;
      }
      internal set
      {
        mLevel = value;
      }
    }

    internal TraceSource(string name)
    {
      mName = name;
    }

    private string mName;
    private TracingLevel mLevel;
  }
}
