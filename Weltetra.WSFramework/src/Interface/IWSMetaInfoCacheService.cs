/*
 * Returns the type meta information held for a given type.
 */
using Weltetra.Component.Interfaces;
using System;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSMetaInfoCacheService
    {
        ITypeMetaInfo GetMetaInfo(Type type);
    }
}
