namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Tracing operation inspector.
    /// </summary>
    public interface IRestTracingOperationInspector: IRestOperationInspector
    {
        /// <summary>
        /// Supplies the strings that this inspector writes to the trace.
        /// </summary>
        IRestOperationTracingInfoProvider InfoProvider { get; set; }
    }
}
