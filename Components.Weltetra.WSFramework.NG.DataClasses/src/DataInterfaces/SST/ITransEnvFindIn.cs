using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TransEnvFindInSST.
    /// </summary>
    public interface ITransEnvFindIn : IMetaInterface
    {
        int? RecordNumberFrom { get; set; }
        bool RecordNumberFromEmpty { get; }
        int? PageSize { get; set; }
        bool PageSizeEmpty { get; }
    }
}
