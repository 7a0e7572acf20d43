/*
 * A service with a single Initialize call that takes no arguments and returns nothing.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSInitializeService
    {
        void Initialize();
    }
}
