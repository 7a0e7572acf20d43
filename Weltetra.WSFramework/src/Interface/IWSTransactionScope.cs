/*
 * A disposable scope with Complete, plus data context access, entity attachment checks and
 * SubmitChanges, the same last three calls IWSTransactionContext offers.
 */
using System;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSTransactionScope : IDisposable
    {
        void Complete();

        bool IsAttached(ICommonDataEntityBase entity);

        T GetDataContext<T>() where T : IWSDataContext, new();

        void SubmitChanges();
    }
}
