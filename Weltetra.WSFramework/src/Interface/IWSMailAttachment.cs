/*
 * A mail attachment that exposes only its name.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWSMailAttachment
    {
        string Name { get; }
    }
}
