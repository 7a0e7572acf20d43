using System;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvTimeInSST.
    /// </summary>
    public interface ITransEnvTimeIn : IMetaInterface
    {
        DateTime? SystemTime { get; set; }
        bool SystemTimeEmpty { get; }
        DateTime? BusinessTime { get; set; }
        bool BusinessTimeEmpty { get; }
    }
}
