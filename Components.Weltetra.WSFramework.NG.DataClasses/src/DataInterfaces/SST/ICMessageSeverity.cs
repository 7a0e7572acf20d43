using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of CMessageSeveritySST.
    /// </summary>
    [Cached]
    public interface ICMessageSeverity
        : ICMessageSeverityPropertyInterface.INlTidStateId
        , ICMessageSeverityPropertyInterface.INjTidStateSid
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ICMessageSeverity.
    /// </summary>
    public interface ICMessageSeverityEntity : ICMessageSeverity
    {
    }
}
