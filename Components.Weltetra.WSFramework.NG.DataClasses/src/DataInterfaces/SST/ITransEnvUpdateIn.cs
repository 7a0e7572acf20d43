using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvUpdateInSST.
    /// </summary>
    public interface ITransEnvUpdateIn : IMetaInterface
    {
        string SvTicket { get; set; }
        bool SvTicketEmpty { get; }
    }
}
