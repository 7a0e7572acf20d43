using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.AAM
{
    /// <summary>
    /// Business interface of TPrincipalAAM.
    /// </summary>
    public interface ITPrincipal
        : ITPrincipalPropertyInterface.INlPrincipalId
        , ITPrincipalPropertyInterface.INjPrincipalSid
        , ITPrincipalPropertyInterface.ISvPrincipalSid
        , ITPrincipalPropertyInterface.IUvPrincipalName
        , ITPrincipalPropertyInterface.INjPrincipalIid
        , IMetaInterface
    {
    }
}
