/*
 * A read-only nullable Tid value mapped to the Tid technical database column type.
 */
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface.Entity.ICommonEntityPropertyInterface
{
    public interface ITid : IMetaInterface
    {
        [DBTechnicalColType(DBTechnicalColTypeEnum.Tid)]
        long? Tid { get; }
    }
}
