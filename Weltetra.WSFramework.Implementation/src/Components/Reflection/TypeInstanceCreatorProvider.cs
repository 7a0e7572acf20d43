/*
 * Creates objects of a runtime type through its parameterless constructor by compiling a `new`
 * expression into a delegate, so later creations avoid reflection. The provider caches one creator
 * per type in a concurrent dictionary shared by all callers.
 */
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace Weltetra.WSFramework.Components.Reflection
{
    public class TypeInstanceCreator : ITypeInstanceCreator
    {
        private delegate object InstanceCreator();

        private InstanceCreator mInstanceCreator;

        public TypeInstanceCreator(Type type)
        {
            // Expression.New(type) needs a parameterless constructor. The conversion to object
            // boxes value types, so one delegate shape fits every type.
            mInstanceCreator = Expression.Lambda<InstanceCreator>(Expression.Convert(Expression.New(type), typeof(object))).Compile();
        }

        public object Create()
        {
            return mInstanceCreator();
        }
    }

    [Component]
    public class TypeInstanceCreatorProvider : ITypeInstanceCreatorProvider
    {
        private ConcurrentDictionary<Type, TypeInstanceCreator> mInstanceCreators = new ConcurrentDictionary<Type, TypeInstanceCreator>();

        void IService.StartService() { }

        void IService.StopService() { }

        public ITypeInstanceCreator GetCreator(Type type)
        {
            // When several threads make the first call for a type at once, the factory may run
            // more than once, but only one creator is kept.
            return mInstanceCreators.GetOrAdd(type, t => new TypeInstanceCreator(t));
        }
    }
}
