namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Type instance.
    /// </summary>
    public interface ITypeInstanceCreator
    {
        /// <summary>
        /// Returns a new instance of the type the creator was obtained for.
        /// </summary>
        object Create();
    }
}
