namespace Weltetra.WSFramework.Interface.Entity
{
    /// <summary>
    /// Entity backed by the database. The transaction scope keys it by Version and orders it by
    /// GetMode before it persists it.
    /// </summary>
    public interface ICommonDataEntityBase : IMetaClass, ICommonEntityBaseOperation
    {
        string Version { get; set; }
    }
}
