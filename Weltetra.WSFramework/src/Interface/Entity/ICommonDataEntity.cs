namespace Weltetra.WSFramework.Interface.Entity
{
    /// <summary>
    /// Database entity with its insert, update, delete and select operations.
    /// </summary>
    public interface ICommonDataEntity : ICommonDataEntityBase, ICommonDataEntityOperation
    {
    }
}
