/*
 * Builds and caches one processor per IRestData type. The provider's concurrent dictionary keeps
 * the finished result for each type, including null for types with no work. While a type is being
 * built, its unfinished instance sits in a loading cache for that build. Properties that lead back
 * to that type, directly or through other types, then get the unfinished instance instead of
 * recursing without end. RestResponseTypeProcessor.CreateIfNecessary registers itself in that
 * cache, builds its property processors, removes itself, and returns null when none of its
 * properties needs work.
 */
using Weltetra.WSFramework.IoC;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    internal sealed class RestResponseTypeProcessorProvider
    {
        private static readonly Lazy<RestResponseTypeProcessorProvider> mInstance =
            new Lazy<RestResponseTypeProcessorProvider>(() => new RestResponseTypeProcessorProvider());
        public static RestResponseTypeProcessorProvider Instance
        {
            get { return mInstance.Value; }
        }

        public RestResponseTypeProcessor GetTypeProcessor(Type type, IWSMetaInfoCacheService msvc)
        {
            return GetTypeProcessor(type, msvc, null);
        }

        public RestResponseTypeProcessor GetTypeProcessor(Type type, IWSMetaInfoCacheService msvc, Dictionary<Type, RestResponseTypeProcessor> loadingCache)
        {
            // Types that do not implement IRestData return null at once and are never added to the
            // cache.
            if (false == typeof(IRestData).IsAssignableFrom(type))
                return null;

            RestResponseTypeProcessor proc;
            // A hit in the loading cache returns the processor still being built; its property
            // array is filled in once that build finishes.
            if (loadingCache == null || false == loadingCache.TryGetValue(type, out proc))
            {
                // GetOrAdd may run the factory more than once when threads race, but only one
                // result is kept. Null results are stored too, so types without work are not
                // examined again.
                proc = mTypesProcessors.GetOrAdd(type, t =>
                {
                    // The outermost call of a build creates the loading cache, and nested calls
                    // receive it through CreateIfNecessary.
                    if (loadingCache == null)
                        loadingCache = new Dictionary<Type, RestResponseTypeProcessor>();

                    return RestResponseTypeProcessor.CreateIfNecessary(type, msvc, this, loadingCache);
                });
            }
            return proc;
        }

        private ConcurrentDictionary<Type, RestResponseTypeProcessor> mTypesProcessors = new ConcurrentDictionary<Type, RestResponseTypeProcessor>();
    }
    
    internal sealed class RestResponseTypeProcessor
    {
        private RestResponsePropertyProcessor[] mProperties;

        public static RestResponseTypeProcessor CreateIfNecessary(Type type, IWSMetaInfoCacheService msvc, RestResponseTypeProcessorProvider provider, Dictionary<Type, RestResponseTypeProcessor> loadingCache)
        {
            var procType = new RestResponseTypeProcessor();
            // The instance is registered before its properties are examined, so self-references
            // and cycles such as A to B to A resolve to it.
            loadingCache.Add(type, procType);

            var metaInfo = msvc.GetMetaInfo(type);
            var procs = new List<RestResponsePropertyProcessor>();
            foreach(var prop in metaInfo.Properties)
            {
                var proc = RestResponsePropertyProcessor.CreateIfNecessary(prop, msvc, provider, loadingCache);
                if (proc != null)
                    procs.Add(proc);
            }
            
            // Removed before returning, so the loading cache holds only types whose build is still
            // in progress.
            loadingCache.Remove(type);

            if (procs.Count == 0)
                return null;

            // Assigned last, so an instance handed to a nested property during the build has no
            // property array until this point.
            procType.mProperties = procs.ToArray();

            return procType;
        }

        public IRestData Process(IWSMetaInfoCacheService msvc, IRestData value)
        {
            // A null value passes through; otherwise properties are processed in metadata order,
            // and the same object is returned after being changed in place.
            if (value != null)
            {
                foreach (var prop in mProperties)
                {
                    prop.Process(msvc, value);
                }
            }
            return value;
        }

        private RestResponseTypeProcessor()
        {
        }
    }
}
