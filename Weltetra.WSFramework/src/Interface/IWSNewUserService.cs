/*
 * Creates a new user through a single call with no arguments.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSNewUserService
    {
        void CreateNewUser();
    }
}
