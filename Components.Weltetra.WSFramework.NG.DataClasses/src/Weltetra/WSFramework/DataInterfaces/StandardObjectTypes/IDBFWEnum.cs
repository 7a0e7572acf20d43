using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.DataInterfaces.StandardObjectTypes
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    public interface IDBFWEnum : IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of IDBFWEnum.
    /// </summary>
    public interface IDBFWEnumEntity : IDBFWEnum
    {
    }
}
