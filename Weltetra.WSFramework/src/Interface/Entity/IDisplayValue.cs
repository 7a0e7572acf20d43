/*
 * A read-only display string for an entity, with no column attribute.
 */
namespace Weltetra.WSFramework.Interface.Entity
{
    public interface IDisplayValue : IMetaInterface
    {
        string DisplayValue { get; }    
    }
}
