/*
 * A settable version string mapped to the Uid technical database column type.
 */
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Interface.Entity
{
    public interface IVersion:IMetaInterface
    {
        [DBTechnicalColType(DBTechnicalColTypeEnum.Uid)]        
        string Version { get; set; }
    }    
}
