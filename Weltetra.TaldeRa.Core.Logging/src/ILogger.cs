namespace Weltetra.TaldeRa.Core.Logging
{
  /// <summary>
  /// A named logger handed out by an <see cref="ILogManager"/>.
  /// </summary>
  public interface ILogger
  {
    bool IsInfoEnabled { get; }

    bool IsWarnEnabled { get; }

    bool IsErrorEnabled { get; }

    void Info(string message);

    void Info(string message, params object[] args);

    void Warn(string message);

    void Warn(string message, params object[] args);

    void Error(string message);

    void Error(string message, params object[] args);
  }
}
