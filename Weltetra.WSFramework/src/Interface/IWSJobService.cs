/*
 * Creates a named job with an optional run time, a component Guid and user data.
 */
using Weltetra.Component.Interfaces;
using System;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSJobService:IWSClusterSyncNotify
    {
        void CreateJob(string name, DateTime? runAt, Guid component, string userData);
    }
}
