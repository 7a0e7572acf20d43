/*
 * Keeps one TypeAccessor per Type in a process-wide concurrent dictionary, so callers on any
 * thread share the accessor built for a type rather than constructing a new one on each request.
 */
using System;
using System.Collections.Concurrent;

namespace Weltetra.TaldeRa.Core.Reflection
{
    public static class TypeAccessorProvider
    {
        #region Fields (1) 

        private static ConcurrentDictionary<Type, TypeAccessor> mTypeAccessors = new ConcurrentDictionary<Type, TypeAccessor>();

        #endregion Fields 

        #region Methods (1) 

        public static TypeAccessor GetTypeAccessor(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");

            // If two threads miss at once, the factory may run more than once, but only one
            // accessor is stored and every caller gets that one.
            return mTypeAccessors.GetOrAdd(type, t => new TypeAccessor(t));
        }

        #endregion Methods 
    }
}
