using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of CTableSST.
    /// </summary>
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
