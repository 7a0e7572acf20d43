/*
 * A named synchronization point with an owner and a nullable counter.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSSynchPoint
    {
        string SvName { get; set; }

        long? NjCounter { get; set; }

        string SvOwner { get; set; }
    }

}
