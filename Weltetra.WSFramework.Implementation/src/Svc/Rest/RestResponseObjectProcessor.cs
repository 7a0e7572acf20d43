/*
 * Post-processes REST response objects by walking their properties. RestResponseObjectProcessor
 * gets the processor for the response's runtime type from RestResponseTypeProcessorProvider; if
 * that type has no work, it gets none and returns the object unchanged. Each
 * RestResponsePropertyProcessor passes the property value through its
 * RestResponsePropertyModificatorAttribute instances in order. It then recurses into a nested
 * IRestData value, or into each item of an IRestData list, and writes the value back only when the
 * reference changed. The metadata service is taken in OnStartService, so processing relies on the
 * service having started.
 */
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Implementuje rest response processing pomocou atributov 'RestResponsePropertyModificatorAttribute'
    /// </summary>
    [Component]
    public class RestResponseObjectProcessor : BaseComponentService, IRestResponseObjectProcessor
    {
        /// <summary>
        /// Null until OnStartService has run; it is passed down to every type and property
        /// processor.
        /// </summary>
        private IWSMetaInfoCacheService mMsvc;

        /// <summary>
        /// <see cref="IRestResponseObjectProcessor.Process"/>
        /// </summary>
        public IRestData Process(IRestData respObj)
        {
            if (respObj == null) throw new ArgumentNullException("respObj");

            return ProcessImpl(respObj);
        }

        /// <summary>
        /// Implementacia spracovania response objektu
        /// </summary>
        protected virtual IRestData ProcessImpl(IRestData respObj)
        {
            if (respObj != null)
            {
                // The lookup uses the runtime type, not the declared one, and the provider caches
                // the result per type, so repeated responses of one type reuse the same processor.
                var replacer = RestResponseTypeProcessorProvider.Instance.GetTypeProcessor(respObj.GetType(), mMsvc);
                if (replacer != null)
                    return replacer.Process(mMsvc, respObj);
            }
            return respObj;
        }

        protected override void OnStartService()
        {
            mMsvc = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
        }
    }

    internal sealed class RestResponsePropertyProcessor
    {
        public IPropertyMetaInfo MetaInfo { get; private set; }
        public IList<RestResponsePropertyModificatorAttribute> ModifyAtributes { get; private set; }
        public RestResponseTypeProcessor PropertyTypeProcessor { get; private set; }
        public Interface.IPropertyAccessor PropertyAccessor { get; private set; }
        public bool IsRestDataList { get; private set; }

        /// <summary>
        /// Returns null when the property has neither modifier attributes nor a type needing
        /// processing, so type processors keep only properties with work. For example, a plain
        /// string property without attributes gives null, while a List&lt;Foo&gt; with Foo
        /// implementing IRestData gets Foo's processor.
        /// </summary>
        public static RestResponsePropertyProcessor CreateIfNecessary(IPropertyMetaInfo metaInfo, IWSMetaInfoCacheService msvc, RestResponseTypeProcessorProvider provider, Dictionary<Type, RestResponseTypeProcessor> loadingCache)
        {
            var modifyAttributes = metaInfo.GetAttributes<RestResponsePropertyModificatorAttribute>();
            // An empty attribute list becomes null, so later code needs a single null check for
            // both cases.
            if (modifyAttributes != null && modifyAttributes.Count == 0)
                modifyAttributes = null;

            var type = ((PropertyInfo)metaInfo.DeclaringMember).PropertyType;
            Type listType;
            var isList = TryResolveTypeAsRestDataList(type, out listType);
            RestResponseTypeProcessor typeProcessor = null;
            if (isList)
            {
                // The loading cache is passed on, so a property whose type is still being built
                // gets that unfinished processor instead of starting the build again.
                typeProcessor = provider.GetTypeProcessor(listType, msvc, loadingCache);
            } 
            else if (typeof(IRestData).IsAssignableFrom(type))
            {
                typeProcessor = provider.GetTypeProcessor(type, msvc, loadingCache);
            }

            // typeProcessor is also null when the property's IRestData type was examined and had
            // no property needing work.
            if (typeProcessor == null && modifyAttributes == null)
                return null;

            return new RestResponsePropertyProcessor(metaInfo, typeProcessor, modifyAttributes, isList);
        }

        public void Process(IWSMetaInfoCacheService msvc, IRestData obj)
        {
            var value = PropertyAccessor.GetValue(obj);
            var originalValue = value;

            if (ModifyAtributes != null)
            {
                foreach (var attr in ModifyAtributes)
                {
                    // Modifiers are chained: each receives the value returned by the previous one,
                    // together with the owning object.
                    value = attr.ModifyProperty(MetaInfo, value, obj);
                }
            }

            if (PropertyTypeProcessor != null)
            {
                if (IsRestDataList)
                {
                    if (value != null)
                    {
                        // List items are replaced in place, so the list reference itself does not
                        // change; only a modifier that returned a different list causes a
                        // write-back.
                        var list = (IList)value;
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Null items stay null, because the type processor returns null
                            // unchanged.
                            list[i] = PropertyTypeProcessor.Process(msvc, (IRestData)list[i]);
                        }
                    }
                }
                else
                {
                    value = PropertyTypeProcessor.Process(msvc, (IRestData)value);
                }
            }

            // The comparison is by reference, so a modifier that returns a new but equal object,
            // or a new box for a value type, still causes SetValue.
            if (value != originalValue)
                PropertyAccessor.SetValue(obj, value);
        }

        private RestResponsePropertyProcessor(IPropertyMetaInfo metaInfo, RestResponseTypeProcessor propertyTypeProcessor, IList<RestResponsePropertyModificatorAttribute> modifyAtributes, bool isRestDataList)
        {
            MetaInfo = metaInfo;
            PropertyTypeProcessor = propertyTypeProcessor;
            ModifyAtributes = modifyAtributes;
            IsRestDataList = isRestDataList;
            var prop = (PropertyInfo)metaInfo.DeclaringMember;
            // The accessor is resolved once, from the property's declaring type and name, and
            // reused by every Process call.
            PropertyAccessor = ComponentRegistryStorage.Instance
                .GetService<IPropertyAccessorProvider>()
                .GetPropertyAccessor(prop.DeclaringType, prop.Name)
                ;
        }

        private static Type IRestDataType = typeof(IRestData);

        public override string ToString()
        {
            return MetaInfo.Name.ToString();
        }

        /// <summary>
        /// The type must implement the non-generic IList and also a generic interface whose first
        /// argument implements IRestData and which is assignable to IList of that argument. For
        /// example, List&lt;Foo&gt; passes through IList&lt;Foo&gt;; its IEnumerable&lt;Foo&gt;
        /// interface is skipped because it is not an IList&lt;Foo&gt;. itemType may be overwritten
        /// by interfaces that fail the checks, so it is reset to null on failure.
        /// </summary>
        private static bool TryResolveTypeAsRestDataList(Type type, out Type itemType)
        {
            if (typeof(IList).IsAssignableFrom(type))
            {
                foreach (var iType in type.GetInterfaces())
                {
                    if (iType.IsGenericType)
                    {
                        itemType = iType.GetGenericArguments()[0];
                        if (typeof(IRestData).IsAssignableFrom(itemType))
                        {
                            var listType = typeof(IList<>).MakeGenericType(itemType);
                            if (listType.IsAssignableFrom(iType))
                                return true;
                        }
                    }
                }
            }
            itemType = null;
            return false;
        }
    }
}
