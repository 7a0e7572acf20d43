namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Marks a message class: each public const string is one message, and a type of the same
    /// name in the matching .Properties. namespace stands for it as message code.
    /// </summary>
    public interface IGenerateFieldInterface
    {
    }
}
