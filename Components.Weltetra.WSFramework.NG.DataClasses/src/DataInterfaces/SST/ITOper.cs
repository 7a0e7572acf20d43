using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TOperSST.
    /// </summary>
    public interface ITOper
        : ITOperPropertyInterface.INlOperId
        , ITOperPropertyInterface.INjOperSid
        , ITOperPropertyInterface.IUvOperName
        , IMetaInterface
    {
    }
}
