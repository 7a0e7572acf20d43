namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Marks the attributes that the meta info cache collects for types, properties and methods.
    /// </summary>
    public interface IMetaAttribute
    {
    }
}
