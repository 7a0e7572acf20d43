using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of CTableSST.
    /// </summary>
    [Cached]
    public interface ICTable
        : ICTablePropertyInterface.INlTableId
        , ICTablePropertyInterface.INjTableSid
        , ICTablePropertyInterface.ISvSchema
        , ICTablePropertyInterface.ISvName
        , ICTablePropertyInterface.IUvPackageName
        , ICTablePropertyInterface.IUvFullPackageName
        , ICTablePropertyInterface.IUvLogicalName
        , ICTablePropertyInterface.ILvEnum
        , ICTablePropertyInterface.ISvExternalCode
        , IMetaInterface
    {
    }
}
