using System;
using System.Data.Common;
using System.Transactions;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Disposing the context is expected to release the connection it exposes.
    /// </summary>
    public interface IWSDataContext : IDisposable
    {
        /// <summary>
        /// Provides access to database driver
        /// </summary>
        IWSDatabaseDriver DbDriver { get; }

        /// <summary>
        /// Provides access to database connection
        /// </summary>
        DbConnection Connection { get; }

    }
}
