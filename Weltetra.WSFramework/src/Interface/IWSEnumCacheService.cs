/*
 * Reads from a cache of enum entities. It can return all rows of a type, rows matching a pattern,
 * optionally at a given time, or one row found by its primary key string or by one column value.
 * Most lookups take a WSEnumSearchMode, and single-row lookups can take a throwException flag.
 * Each lookup comes both as a generic overload and as a Type-based one; the fullest forms spell
 * out the mode, the entity type and the flag. The service also fills enum values on an entity and
 * releases cached data per type or all at once.
 */
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.Component.Interfaces;
using System.Reflection;
using System.Collections.Generic;
using System;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSEnumCacheService:IWSClusterSyncNotify
    {
        IList<T> GetAllData<T>() where T : IWSEnumCacheEntity;

        IList<T> GetAllData<T>(T pattern) where T : IWSEnumCacheEntity;

        IList<IWSEnumCacheEntity> GetAllData(Type entityType);

        IList<IWSEnumCacheEntity> GetAllData(Type entityType, IWSEnumCacheEntity pattern);

        T GetDataByPk<T>(string pk) where T : IWSEnumCacheEntity;

        T GetDataByPk<T>(string pk, WSEnumSearchMode mode) where T : IWSEnumCacheEntity;

        T GetDataByPk<T>(string pk, bool throwException) where T : IWSEnumCacheEntity;

        T GetDataByPk<T>(string pk, WSEnumSearchMode mode, bool throwException) where T : IWSEnumCacheEntity;

        IWSEnumCacheEntity GetDataByPk(string pk, WSEnumSearchMode mode, Type enumType, bool throwException);

        /// <summary>
        /// P is constrained to IMetaInterface, the base of single-property interfaces such as
        /// IVersion or IDeleteFlag, so P names the column searched.
        /// </summary>
        T GetDataByColumn<T, P>(object val) where T : IWSEnumCacheEntity where P : IMetaInterface;

        T GetDataByColumn<T, P>(object val, WSEnumSearchMode mode) where T : IWSEnumCacheEntity where P : IMetaInterface;

        T GetDataByColumn<T, P>(object val, bool throwException) where T : IWSEnumCacheEntity where P : IMetaInterface;

        T GetDataByColumn<T, P>(object val, WSEnumSearchMode mode, bool throwException) where T : IWSEnumCacheEntity where P : IMetaInterface;

        IWSEnumCacheEntity GetDataByColumn(PropertyInfo prop, object val, WSEnumSearchMode mode, Type enumType, bool throwException);

        IList<T> GetDataByPattern<T>(WSEnumSearchMode mode, T pattern) where T : IWSEnumCacheEntity;

        IList<T> GetDataByPattern<T>(WSEnumSearchMode mode, T pattern, DateTime time) where T : IWSEnumCacheEntity;

        IList<IWSEnumCacheEntity> GetDataByPattern(WSEnumSearchMode mode, Type entityType, IWSEnumCacheEntity pattern);

        IList<IWSEnumCacheEntity> GetDataByPattern(WSEnumSearchMode mode, Type interfaceType, IWSEnumCacheEntity pattern,DateTime time);

        /// <summary>
        /// Works on a whole ICommonEntity in place rather than returning a lookup result.
        /// </summary>
        void LookupEnumValues(WSEnumSearchMode mode, ICommonEntity entity);

        IWSEnumCacheEntity CreatePatternInstance(Type enumType);

        IList<Type> GetEnumTypeByName(IEnumerable<string> name);

        /// <summary>
        /// NotifyReleaseCache targets one data type, while ReleaseAll takes no argument and covers
        /// the whole cache.
        /// </summary>
        void NotifyReleaseCache(Type dataType);

        void ReleaseAll();

        /// <summary>
        /// T needs a public parameterless constructor, and E must be an ICommonEntity; businessTime
        /// is nullable.
        /// </summary>
        T GetEnums<T, E>(E rootIn, WSEnumSearchMode mode, DateTime? businessTime) where T : new()
            where E : ICommonEntity;
    }
}
