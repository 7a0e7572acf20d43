/*
 * A read-only call id string mapped to the SvCallid technical database column type.
 */
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface.Entity.ICommonEntityPropertyInterface
{
    public interface ISvCallid : IMetaInterface
    {
        [DBTechnicalColType(DBTechnicalColTypeEnum.SvCallid)]
        string SvCallid { get; }
    }
}
