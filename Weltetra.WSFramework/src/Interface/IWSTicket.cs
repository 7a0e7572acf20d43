/*
 * Holds a ticket as a single settable string.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSTicket
    {
        string SvTicket { get; set; }
    }
}
