using Weltetra.WSFramework.Interface.Entity.ICommonEntityPropertyInterface;

namespace Weltetra.WSFramework.Interface.Entity
{
    /// <summary>
    /// Entity with the common technical properties: instance path, transaction id and call id.
    /// </summary>
    public interface ICommonEntity : IInstancePath, ITid, ISvCallid
    {
    }
}
