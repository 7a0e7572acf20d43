namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Marks a class whose metadata the meta info cache resolves (entities, messages).
    /// </summary>
    public interface IMetaClass
    {
    }
}
