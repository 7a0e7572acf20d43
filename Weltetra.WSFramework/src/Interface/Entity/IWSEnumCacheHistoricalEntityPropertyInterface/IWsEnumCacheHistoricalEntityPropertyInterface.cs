/*
 * Nullable from and to times for historical enum cache entities, each in its own metadata
 * interface.
 */
using System;

namespace Weltetra.WSFramework.Interface.Entity.IWSEnumCacheHistoricalEntityPropertyInterface
{
    public interface IThFrom : IMetaInterface
    {
        DateTime? ThFrom { get; set; }
    }
    public interface IThTo : IMetaInterface
    {
        DateTime? ThTo { get; set; }
    }
}
