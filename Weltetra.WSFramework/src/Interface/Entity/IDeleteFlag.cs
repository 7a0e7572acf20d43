/*
 * A settable nullable delete flag mapped to the DeleteFlag technical database column type.
 */
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface.Entity
{
    public interface IDeleteFlag : IMetaInterface
    {
        [DBTechnicalColType(DBTechnicalColTypeEnum.DeleteFlag)]
        bool? DeleteFlag { get; set; }
    }
}
