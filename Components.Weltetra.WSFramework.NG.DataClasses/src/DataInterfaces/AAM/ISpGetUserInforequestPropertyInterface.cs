using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.AAM
{
    /// <summary>
    /// Parameters of the stored procedure SpGetUserInfo, one interface per parameter.
    /// </summary>
    public static class ISpGetUserInforequestPropertyInterface
    {
        public interface INlTidPrincipalId : IMetaInterface
        {
            int? NlTidPrincipalId { get; set; }
        }
    }
}
