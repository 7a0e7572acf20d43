/*
 * Declares what every entity can do: copy and compare its properties, limited by an interface type
 * or a list of interfaces in some overloads; track whether a property is specified; read and write
 * properties by name or by type; and link contained entities to their container. The interfaces
 * stack. ICommonEntityBaseOperation adds the SCUD mode. ICommonDataEntitySelectOperation adds
 * pattern selects on top of that. ICommonDataEntityOperation adds insert, update, delete and data
 * context access. So a data entity carries every method of the interfaces below it.
 */
using Weltetra.WSFramework.Attributes;
using System;
using System.Collections.Generic;
using System.Reflection;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface.Entity.IWSEnumCacheHistoricalEntityPropertyInterface;

namespace Weltetra.WSFramework.Interface.Entity
{

    public interface ICommonEntityOperation
    {
        T Copy<T>() where T:new();

        T Copy<I, T>() where T : new();

        void CopyTo(Object dest);

        void CopyTo<I>(Object dest);

        void CopyTo(bool merge, Object dest);

        void CopyTo<I>(bool merge, Object dest);

        void CopyTo(bool merge, object dest, IEnumerable<Type> interfaceTypes);

        void CopyFrom(Object source);

        void CopyFrom(bool merge, Object source);

        void CopyFrom<I>(Object source);

        void CopyFrom<I>(bool merge, Object source);

        void CopyFrom(bool merge, Object source, IEnumerable<Type> interfaceTypes);

        bool Equals<I>(Object entity);

        bool Equals(Object entity, IEnumerable<Type> interfaceTypes);

        bool IsSpecified(Type propertyInterface);

        bool IsSpecified(PropertyInfo propertyInfo);

        void ResetSpecified(Type propertyInterface);

        void ResetSpecified(PropertyInfo propertyInfo);
         
        IWSTransactionContext GetTransactionContext();

        void CheckConstraints();

        object GetProperty(string propertyName);

        object GetProperty(string propertyName, bool throwException);

        void SetProperty(string propertyName, object value);

        T GetProperty<T>();

        System.Collections.IList GetListProperty<T>();

        object GetReferenceProperty<TFk>();

        void SetReferenceProperty<TFk>(object val);

        /// <summary>
        /// GetContainedEntities gives the parent-to-child direction of the same link that
        /// SetContainerEntity and GetContainerEntity hold from the child side.
        /// </summary>
        IList<ICommonEntityOperation> GetContainedEntities();

        void SetContainerEntity(ICommonEntityOperation parent);

        ICommonEntityOperation GetContainerEntity();
    }

    public enum SCUDOperationModeEnum
    {
        /// <summary>
        /// The values start at 1, so default(SCUDOperationModeEnum), which is 0, matches none of
        /// the named modes.
        /// </summary>
        Insert=1, Update=2, Delete=3, Select=4
    }

    public interface ICommonEntityBaseOperation:ICommonEntityOperation
    {
        SCUDOperationModeEnum GetMode();
    }
    
    public interface ICommonDataEntityOperation:ICommonDataEntitySelectOperation
    {      
        UpdateModeEnum UpdateMode { get; }

        T GetDataContext<T>() where T : IWSDataContext, new();
        
        void Insert();

        void Update();

        void Delete();

        /// <summary>
        /// TResult must be a reference type that implements ICommonDataEntityBase and has a public
        /// parameterless constructor.
        /// </summary>
        TResult SelectByEntityIdInternal<TResult>() where TResult : class, ICommonDataEntityBase, new();

        System.Collections.IEnumerable Select();
    }

    public interface ICommonDataEntitySelectOperation : ICommonEntityBaseOperation
    {
        IList<TResult> Select<TResult>(TResult pattern) where TResult : class, ICommonDataEntityBase, new();
    }

    public interface IStaleUpdateEntityOperation   
    {        
        TResult SelectEntityByStaleUpdateId<TResult>() where TResult : class, ICommonDataEntityBase, new();
    }

    public enum UpdateModeEnum
    {
        /// <summary>
        /// Insert, Update, Delete and Unchanged take 0 to 3, and the aliases reuse those values, so
        /// UpdateModeEnum.UpdateDatabase == UpdateModeEnum.Update holds, both being 1.
        /// </summary>
        Insert, Update, Delete, Unchanged,
        /// <summary>
        /// Other names the generated entities use for Insert, Update and Delete.
        /// </summary>
        New = Insert, InsertIntoDatabase = Insert, UpdateDatabase = Update, DeleteFromDatabase = Delete
    }

}
