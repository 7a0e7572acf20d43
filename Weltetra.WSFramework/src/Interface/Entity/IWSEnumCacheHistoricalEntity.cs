using Weltetra.WSFramework.Interface.Entity.IWSEnumCacheHistoricalEntityPropertyInterface;

namespace Weltetra.WSFramework.Interface.Entity
{
    /// <summary>
    /// Enumeration cache entity valid from ThFrom to ThTo.
    /// </summary>
    public interface IWSEnumCacheHistoricalEntity : IWSEnumCacheEntity, IThFrom, IThTo
    {
    }
}
