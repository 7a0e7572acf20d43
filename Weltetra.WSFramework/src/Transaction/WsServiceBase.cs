/*
 * Converts between IMetaClass trees with CommonEntityBase.CopyTree and ties each conversion to the
 * current transaction context. The inbound path copies the tree, calls TransactionService.Init
 * with the result, loads stale-update candidates by id in one batch, then resolves enum values,
 * checks constraints and optionally validates each copied entity. The outbound paths call
 * TransactionService.Done on the source, copy the tree, enrich entities that point at cached
 * parent types, and validate output. CopyTreeOut and CopyTreeOutDisplayAttr then commit, while
 * CopyTreeEnvelopeOut does not. The proxy variants copy without touching the transaction context.
 */
using System;
using System.Collections.Generic;


namespace Weltetra.WSFramework.Transaction
{
  public abstract class WsServiceBase
  {
#region copy methods interface

    /// <summary>
    /// Copies the in.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">The source.</param>
    /// <returns></returns>
    protected static T CopyTreeInInternal<T>(WSFramework.Interface.IMetaClass source) where T : class, WSFramework.Interface.IMetaClass, new()
    {
      // CopyTree fills this with the entities it copied; the loops below work on that list rather
      // than on the returned root.
      IList<object> entities;
      var wsEntity =
        Weltetra.WSFramework.Entity.CommonEntityBase.CopyTree<T>(source, out entities, true, false);

      // Init is given the copied tree before the stale-update selection and the per-entity checks
      // run.
      var t = WSTransactionContext.GetTransactionContextInternal();

      t.TransactionService.Init(wsEntity);

      var updates = new List<WSFramework.Interface.Entity.IStaleUpdateEntityOperation>();
      // The foreach casts each element to CommonEntity, so an element of another type throws
      // InvalidCastException.
      foreach (Entity.CommonEntity entity in entities)
      {
        // Only entities that implement both IVersion and IStaleUpdateEntityOperation and have the
        // IVersion part specified are collected.
        if ((entity is WSFramework.Interface.Entity.IVersion) &&
            (entity is WSFramework.Interface.Entity.IStaleUpdateEntityOperation) &&
            entity.IsSpecified(typeof(WSFramework.Interface.Entity.IVersion)))
        {
          updates.Add(entity as WSFramework.Interface.Entity.IStaleUpdateEntityOperation);
        }
      }
      // A single call covers all collected entities, and it is made even when the list is empty.
      Weltetra.WSFramework.Entity.CommonDataEntityBase.
        SelectEntitiesById(updates);

      var wsEnumCache =
        IoC.ComponentRegistryStorage.Instance.
          GetService<WSFramework.Interface.IWSEnumCacheService>();
      // Resolved with a false flag; the null checks further down show this validator may be
      // absent, and validation is then skipped.
      var entityValidator =
        IoC.ComponentRegistryStorage.Instance.
          GetService<WSFramework.Interface.IWsEntityValidationService>(null, null, false, null);
      //final iteration
      foreach (Entity.CommonEntity i in entities)
      {
        // Enum values are resolved for each entity before its constraints are checked, searching
        // the Current, Past and LatestPriorityCPF modes.
        wsEnumCache.LookupEnumValues(
          WSFramework.Interface.WSEnumSearchMode.Current |
          WSFramework.Interface.WSEnumSearchMode.Past |
          WSFramework.Interface.WSEnumSearchMode.LatestPriorityCPF,
          i);
        i.CheckConstraintsBase();
        if (entityValidator != null)
          entityValidator.ValidateInput(i);
      }
      return wsEntity;
    }

    /// <summary>
    /// Instance entry point that adds nothing to CopyTreeInInternal.
    /// </summary>
    public T CopyTreeIn<T>(WSFramework.Interface.IMetaClass source) where T : class, WSFramework.Interface.IMetaClass, new()
    {

      return CopyTreeInInternal<T>(source);
    }

    /// <summary>
    /// Copies the out display attr.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">The source.</param>
    /// <returns></returns>
    public static T CopyTreeOutDisplayAttr<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      var t = WSTransactionContext.GetTransactionContextInternal();
      // Done is called on the source before copying, and Commit only after the copy succeeds; if
      // the copy throws, Commit is never reached.
      t.TransactionService.Done(source);

      var retVal = CopyTreeOutInternalDspAttr<T>(source);

      t.TransactionService.Commit();
      return retVal;
    }

    protected static T CopyTreeOutInternalDspAttr<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      IList<object> entities;
      //prepare element collection for lookup
      //decided not to return a collection of problems encountered.
      var wsEntity =
        Weltetra.WSFramework.Entity.CommonEntityBase.CopyTree<T>(source, out entities, false, true);

      // With no copied entities, the method returns before any service lookup or output
      // validation.
      if (entities.Count == 0)
      {
        return wsEntity;
      }

      var metaSvc = IoC.ComponentRegistryStorage.Instance.
                    GetService<WSFramework.Interface.IWSMetaInfoCacheService>();

      var enumSvc =
        IoC.ComponentRegistryStorage.Instance.
          GetService<WSFramework.Interface.IWSEnumCacheService>();

      var entityValidator =
        IoC.ComponentRegistryStorage.Instance.
          GetService<WSFramework.Interface.IWsEntityValidationService>(null, null, false, null);

      for (int i = 0; i < entities.Count; i++)
      {
        object item = entities[i];
        Component.Interfaces.ITypeMetaInfo metaInfo = metaSvc.GetMetaInfo(item.GetType());
        foreach (Component.Interfaces.IPropertyMetaInfo ipmi in metaInfo.Properties)
        {
          // Looks at foreign-key properties that are not also primary keys, and only when the
          // parent type carries CachedAttribute.
          var attrFK = ipmi.GetAttribute<WSFramework.Attributes.DbForeignKeyAttribute>(null);
          if (attrFK != null)
          {

            var attrPK = ipmi.GetAttribute<WSFramework.Attributes.DbPrimaryKeyAttribute>(null);
            if (attrPK == null)
            {
               
              var mi = metaSvc.GetMetaInfo(attrFK.ParentType);
              var cachedAttr = mi.GetAttribute<WSFramework.Attributes.CachedAttribute>(null);
              if (cachedAttr != null)
              {
                 var pi = item.GetType().GetProperty(ipmi.Name);
                 // Unspecified or null foreign-key values are skipped, so no cache lookup is made
                 // for them.
                 if (Weltetra.WSFramework.Entity.CommonEntityBase.IsSpecified(item, pi))
                 {
                   var val = pi.GetValue(item, null);
                   if (val != null)
                   {
                     // The lookup may return null here, and that case is checked; no display
                     // columns are copied then.
                     var cde = enumSvc.GetDataByPk(
                       val.ToString(),
                       Weltetra.WSFramework.Interface.WSEnumSearchMode.Current |
                       Weltetra.WSFramework.Interface.WSEnumSearchMode.Past |
                       Weltetra.WSFramework.Interface.WSEnumSearchMode.LatestPriorityCPF, attrFK.ParentType, false);
                     if (cde != null)
                     {
                       var cdemi = metaSvc.GetMetaInfo(cde.GetType());
                       foreach (var cdeProp in cdemi.Properties)
                       {
                         if (cdeProp.HasAttribute<WSFramework.Attributes.DisplayColumnAttribute>()
                             && cdeProp.GetAttribute<WSFramework.Attributes.DisplayColumnAttribute>().Value)
                         {
                           // A parent property CountryId with display column Name targets a
                           // property CountryId_Name on the item; the item type must declare it,
                           // since the result of GetProperty is used without a null check.
                           string fieldName = pi.Name + "_" + cdeProp.Name;
                           var piWithDisplayAtrribute = item.GetType().GetProperty(fieldName);
                           var displayColumnProp = cde.GetType().GetProperty(cdeProp.Name);
                           piWithDisplayAtrribute.SetValue(item, displayColumnProp.GetValue(cde, null), null);
                         }
                       }
                     }
                   }
                 }
              }
            }
          }
        }
        // Each entity is validated after its display columns are filled.
        if (entityValidator != null)
          entityValidator.ValidateOutput(item);
      }

      return wsEntity;
    }

    /// <summary>
    /// Copies the out.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">The source.</param>
    /// <returns></returns>
    public T CopyTreeOut<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      var t = WSTransactionContext.GetTransactionContextInternal();
      t.TransactionService.Done(source);

      // Same Done, copy and Commit order as CopyTreeOutDisplayAttr, but using the lookup-list
      // enrichment.
      var retVal = CopyTreeOutInternal<T>(source);

      t.TransactionService.Commit();
      return retVal;
    }

    /// <summary>
    /// Copy tree of IMetaClass for out communication.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">IWSWS source tree object.</param>
    /// <returns></returns>
    protected static T CopyTreeOutInternal<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      IList<object> entities;
      //prepare element collection for lookup
      //decided not to return a collection of problems encountered.
      var wsEntity =
        Weltetra.WSFramework.Entity.CommonEntityBase.CopyTree<T>(source, out entities, false, true);

      if (entities.Count == 0)
      {
        return wsEntity;
      }

      //Begin for DBAttr attributes
      var lookupListProps = new Dictionary<Type, System.Reflection.PropertyInfo>();
      object[] attrs;
      foreach (var item in typeof(T).GetProperties())
      {
        attrs = item.GetCustomAttributes(typeof(WSFramework.Attributes.LookupEnumAttribute), false);
        if (attrs != null && attrs.Length == 1)
        {
          lookupListProps.Add(((WSFramework.Attributes.LookupEnumAttribute)attrs[0]).EnumType, item);
        }
      }

      // When T has no lookup-list property, the method returns here, so list initialization and
      // output validation below are skipped as well.
      if (lookupListProps.Count == 0)
      {
        return wsEntity;
      }
      //End For DBAttr attributes


      var metaSvc = IoC.ComponentRegistryStorage.Instance.
                    GetService<WSFramework.Interface.IWSMetaInfoCacheService>();

      var enumSvc =
        IoC.ComponentRegistryStorage.Instance.
          GetService<WSFramework.Interface.IWSEnumCacheService>();

      var entityValidator =
        IoC.ComponentRegistryStorage.Instance.
          GetService<WSFramework.Interface.IWsEntityValidationService>(null, null, false, null);

      // Tracks record versions already added, so each cached record is added to the lookup list
      // only once even when many entities point to it.
      var addedCdeVersions = new HashSet<string>();
      // entities.Count is read on every pass, and records appended at the end of the loop body are
      // visited later in this same loop for their own properties and validation.
      for (int i = 0; i < entities.Count; i++)
      {
        var item = entities[i];
        Component.Interfaces.ITypeMetaInfo metaInfo = metaSvc.GetMetaInfo(item.GetType());
        foreach (Component.Interfaces.IPropertyMetaInfo ipmi in metaInfo.Properties)
        {
          var pi = item.GetType().GetProperty(ipmi.Name);
          // Any null generic IList property is replaced with a new empty instance, so output
          // entities carry empty lists rather than null.
          if (pi.PropertyType.IsGenericType &&
              typeof(System.Collections.IList).IsAssignableFrom(pi.PropertyType))
          {
            var list = (System.Collections.IList)pi.GetValue(item, null);
            if (list == null)
            {
              list = (System.Collections.IList)Activator.CreateInstance(pi.PropertyType);
              pi.SetValue(item, list, null);
            }
          }

          var attrFK = ipmi.GetAttribute<WSFramework.Attributes.DbForeignKeyAttribute>(null);
          if (attrFK != null)
          {
            var mi = metaSvc.GetMetaInfo(attrFK.ParentType);
            var cachedAttr = mi.GetAttribute<WSFramework.Attributes.CachedAttribute>(null);
            System.Reflection.PropertyInfo attributePropertyInfo;
            if (cachedAttr != null
              && lookupListProps.TryGetValue(attrFK.ParentType, out attributePropertyInfo)
              && Weltetra.WSFramework.Entity.CommonEntityBase.IsSpecified(item, pi))
            {
              var val = pi.GetValue(item, null);
              if (val != null)
              {
                // The final argument differs from the display-column path, and the result is used
                // without a null check, so the lookup must return a record.
                var cde = enumSvc.GetDataByPk(
                  val.ToString(),
                  Weltetra.WSFramework.Interface.WSEnumSearchMode.Current |
                  Weltetra.WSFramework.Interface.WSEnumSearchMode.Past |
                  Weltetra.WSFramework.Interface.WSEnumSearchMode.LatestPriorityCPF, attrFK.ParentType, true);
                var cdeVersion = cde.Version;
                if (!addedCdeVersions.Contains(cdeVersion))
                {
                  // The list lives on the root object wsEntity, not on the entity being scanned.
                  var list = (System.Collections.IList)attributePropertyInfo.GetValue(wsEntity, null);
                  if (list == null)
                  {
                    // A missing list can only be created for a generic property type; otherwise
                    // the method throws.
                    if (!attributePropertyInfo.PropertyType.IsGenericType)
                    {
                      throw new InvalidOperationException("LookupEnumAttribute must be defined for List<> type");
                    }
                    list = (System.Collections.IList)Activator.CreateInstance(attributePropertyInfo.PropertyType);
                    attributePropertyInfo.SetValue(wsEntity, list, null);
                  }
                  // The list element type is the first generic argument, and the cached record's
                  // data is copied into a new instance of that type.
                  var itemType = attributePropertyInfo.PropertyType.GetGenericArguments()[0];
                  var listItem = Activator.CreateInstance(itemType);
                  cde.CopyTo(listItem);
                  var requestId = listItem.GetType().GetProperty("SvRequestId");
                  if (requestId == null)
                  {
                    throw new InvalidOperationException("Property SvRequestId is required");
                  }

                  // The id is the parent type name without its first character plus "_0"; for a
                  // parent type named TCountry the id is Country_0.
                  requestId.SetValue(listItem,
                    (attrFK.ParentType.Name.Substring(1)) + "_0", null);
                  list.Add(listItem);

                  // The record joins the entity list, so the for loop above visits and validates
                  // it too.
                  entities.Add(cde);
                  addedCdeVersions.Add(cdeVersion);
                }
              }
            }
          }
        }//end of properties
        if (entityValidator != null)
          entityValidator.ValidateOutput(item);
      }//of of entities
      return wsEntity;
    }

    #endregion

    #region copy methods proxy

    /// <summary>
    /// Copies the proxy in.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">The source.</param>
    /// <returns></returns>
    public static T CopyTreeProxyIn<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      // Copies only, with no transaction, enum lookup or validation.
      return Weltetra.WSFramework.Entity.CommonEntityBase.CopyTree<T>(source);
    }

    /// <summary>
    /// Copies the proxy out.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">The source.</param>
    /// <returns></returns>
    public static T CopyTreeProxyOut<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      IList<object> entities;
      //prepare element collection for lookup
      //decided not to return a collection of problems encountered.
      var wsEntity
      = Weltetra.WSFramework.Entity.CommonEntityBase.CopyTree<T>(source, out entities, false, false);
      var wsEnumCache
      =IoC.ComponentRegistryStorage.Instance
       .GetService<WSFramework.Interface.IWSEnumCacheService>();
      foreach (Entity.CommonEntity entity in entities)
      {
        wsEnumCache.LookupEnumValues(
          WSFramework.Interface.WSEnumSearchMode.Current |
          WSFramework.Interface.WSEnumSearchMode.Past |
          WSFramework.Interface.WSEnumSearchMode.LatestPriorityCPF,
          entity);
      }
      return wsEntity;
    }

#endregion

    #region copy methods new request flow

    /// <summary>
    /// Same inbound flow as CopyTreeIn, but static and restricted to ICommonDataEntityBase targets.
    /// </summary>
    public static T CopyTreeEnvelopeIn<T>(WSFramework.Interface.IMetaClass source) where T :
      class, WSFramework.Interface.Entity.ICommonDataEntityBase, new()
    {
      return CopyTreeInInternal<T>(source);
    }

    public static T CopyTreeEnvelopeOut<T>(WSFramework.Interface.IMetaClass source) where T : WSFramework.Interface.IMetaClass, new()
    {
      var t = WSTransactionContext.GetTransactionContextInternal();
      // Done is called but there is no Commit in this path, unlike CopyTreeOut.
      t.TransactionService.Done(source);
      return CopyTreeOutInternal<T>(source);
    }
#endregion
  }
}
