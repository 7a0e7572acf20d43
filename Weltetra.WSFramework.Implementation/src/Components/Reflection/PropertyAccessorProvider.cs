namespace Weltetra.WSFramework.Components.Reflection
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq.Expressions;
    using System.Reflection;

    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Interface;

    /// <summary> <see cref = "IPropertyAccessorProvider"/></summary>
    [Component]
    public class PropertyAccessorProvider : IPropertyAccessorProvider, IService
    {
        /// <summary> Stores property accessors for each type sorted by property name.
        /// </summary>
        private ConcurrentDictionary<Type, TypePropertyAccessorProvider> mTypePropertyAccessorProvider =
            new ConcurrentDictionary<Type, TypePropertyAccessorProvider>();

        /// <summary> Provides <see cref="IPropertyAccessor"/> for the given type.
        /// </summary>
        private class TypePropertyAccessorProvider
        {
            /// <summary> Source type.
            /// </summary>
            private Type mType;

            /// <summary> Collection for property setter and getter functions initialized lazily.
            /// <c>string</c> is name of the specific property [e.g. "SomeValue".
            /// </summary>
            private ConcurrentDictionary<string, PropertyAccessor> mProperties =
                new ConcurrentDictionary<string, PropertyAccessor>();

            /// <summary>Initializes a new instance.</summary>
            /// <param name="type">Type per which cache is maintained.</param>
            public TypePropertyAccessorProvider(Type type)
            {
                // One instance caches accessors for a single type and is shared by all threads
                // using that type.
                if (null == type)
                    throw new ArgumentNullException("type");
                mType = type;
            }

            /// <summary> Provides <see cref="IPropertyAccessor"/> for a specific property.
            /// </summary>
            /// <param name="propertyName">Name of a specific property [e.g. "SomeValue".</param>
            /// <returns><see cref="IPropertyAccessor"/> for a specific property.</returns>
            /// <remarks>It creates or gets already existing <see cref="IPropertyAccessor"/>.
            /// </remarks>
            public PropertyAccessor GetPropertyAccessor(string propertyName)
            {
                if (string.IsNullOrEmpty(propertyName))
                    throw new ArgumentNullException("propertyName");
                // GetOrAdd may run the factory more than once under contention, but only one
                // accessor is kept per name.
                return mProperties.GetOrAdd(
                    propertyName,
                    (name) =>
                    {
                        // The lookup is by exact name with default binding flags, so only public
                        // properties are found, case-sensitive.
                        PropertyInfo property = mType.GetProperty(name);
                        // A missing property throws, and nothing is cached, so every later call
                        // for that name fails again.
                        if (null == property)
                            throw new ArgumentException(
                                string.Format(
                                    "Property '{0}' couldn't be found in type '{1}'",
                                    name,
                                    mType.Name));

                        return new PropertyAccessor(property);
                    });
            }
        }

        ///<summary><see cref="IPropertyAccessorProvider.GetPropertyAccessor"/></summary>
        public IPropertyAccessor GetPropertyAccessor(Type type, string propertyName)
        {
            if (null == type)
                throw new ArgumentNullException("type");
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");

            // The outer cache is per type; the inner one per property name, so a type and name
            // pair is compiled once.
            TypePropertyAccessorProvider typeProvider =
                mTypePropertyAccessorProvider.GetOrAdd(type, t => new TypePropertyAccessorProvider(t));
            return typeProvider.GetPropertyAccessor(propertyName);
        }

        #region IService implementation

        /// <summary>
        /// Nothing to start or stop; the caches only fill on demand.
        /// </summary>
        void IService.StartService()
        {
        }

        void IService.StopService()
        {
        }
        #endregion IService implementation
    }
}
