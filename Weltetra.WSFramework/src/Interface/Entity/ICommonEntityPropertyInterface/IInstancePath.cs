/*
 * An entity's instance path, a string mapped to the InstancePath technical database column type.
 */
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface.Entity.ICommonEntityPropertyInterface
{
    public interface IInstancePath : IMetaInterface
    {
        [DBTechnicalColType(DBTechnicalColTypeEnum.InstancePath)]
        string InstancePath { get; set; }
    }
}
