namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Marks an interface whose properties and attributes the meta info cache resolves
    /// (property interfaces and the business interfaces built from them).
    /// </summary>
    public interface IMetaInterface
    {
    }
}
