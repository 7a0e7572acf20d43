using System.Collections.Generic;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Provides access to source enumenration cache entities, when a EnumCacheModeEnum.CustomProvider is chosen 
    /// as a cache mode in a WSEnumCacheEntityAttribute .
    /// </summary>
    public interface IWSEnumCacheDataProvider
    {
        /// <summary>
        /// Method is called only once, when UOW is initialized in BackgroundJob.cs. Provider
        /// returns all the records to initialize the UOW's enumeration cache.
        /// </summary>
        /// <param name="entityType">Type of the cached entity.</param>
        /// <returns>All entities of a given entityType to be cached.</returns>
        IList<IWSEnumCacheEntity> InitialLoad(System.Type entityType);

        /// <summary>
        /// Method is called every time, when a Get.ByProperty method is called for an enumeration cache.
        /// </summary>
        /// <param name="pattern">A prototype of entity to search for. Provider
        /// may use also all other properties to determine what is the actual
        /// entity type. Type of source (or caching) entity can be obtained
        /// from a .GetType() call.</param>
        /// <returns>Collection of entities matching given pattern.</returns>
        IList<IWSEnumCacheEntity> SearchByPattern(IWSEnumCacheEntity pattern);
    }
}
