namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Cache mode
    /// </summary>
    public enum CacheModeEnum
    {
        /// <summary>
        /// Cache is saved into memory
        /// </summary>
        InMemory = 0,

        /// <summary>
        /// Provides user defined code for enumerations cache
        /// </summary>
        CustomProvider = 1
    }
}
