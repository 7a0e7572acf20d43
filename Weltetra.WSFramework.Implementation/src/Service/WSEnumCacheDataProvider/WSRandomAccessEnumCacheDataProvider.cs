/*
 * Answers enum-cache searches by having the pattern entity run its own Select and collecting what
 * it returns into a new list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Service.WSEnumCacheDataProvider
{
    [Component(Alias = "WSRandomAccessEnumCacheDataProvider")]
    public class WSRandomAccessEnumCacheDataProvider : IComponent, IWSEnumCacheDataProvider
    {
        public IList<IWSEnumCacheEntity> InitialLoad(Type entityType)
        {
            return null;
        }


        // this function will search in the database for specific items..
        public IList<IWSEnumCacheEntity> SearchByPattern(IWSEnumCacheEntity pattern)
        {
            List<IWSEnumCacheEntity> resultList = new List<IWSEnumCacheEntity>();
            IEnumerable entitites = null;
            // The pattern must also implement ICommonDataEntity, or this cast throws
            // InvalidCastException. Likewise, every item that Select returns must be an
            // IWSEnumCacheEntity, or the cast in the foreach throws.
            ICommonDataEntity entityCasted = (ICommonDataEntity)pattern;

            entitites = entityCasted.Select();

            foreach (IWSEnumCacheEntity entity in entitites)
            {
                resultList.Add(entity);
            }

            return resultList;
        }
    }
}
