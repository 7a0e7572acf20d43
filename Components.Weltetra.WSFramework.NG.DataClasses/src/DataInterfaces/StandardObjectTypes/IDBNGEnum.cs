using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBNGEnum
        : IDBNGEnumPropertyInterface.IImplAlias
        , IDBNGEnumPropertyInterface.ISvExternalCode
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBNGEnum.
    /// </summary>
    public interface IDBNGEnumEntity : IDBNGEnum
    {
    }
}
