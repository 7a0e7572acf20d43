using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvOutSST.
    /// </summary>
    public interface ITransEnvOut : IMetaInterface
    {
        DateTime? ServerTransactionDate { get; set; }
        string CallId { get; set; }
    }
}
