using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TDeleteSpanSST.
    /// </summary>
    public interface ITDeleteSpan : IMetaInterface
    {
    }
}
