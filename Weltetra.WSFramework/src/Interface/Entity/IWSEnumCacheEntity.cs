using System.Reflection;

namespace Weltetra.WSFramework.Interface.Entity
{
    /// <summary>
    /// Entity kept in the enumeration cache, indexed there by Pk.
    /// </summary>
    public interface IWSEnumCacheEntity : IMetaClass
    {
        string Pk { get; set; }

        string Version { get; set; }

        void CopyTo(object dest);

        bool IsSpecified(PropertyInfo propertyInfo);
    }
}
