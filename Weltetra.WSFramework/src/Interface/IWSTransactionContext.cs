/*
 * Holds the state a service transaction works in: the principal with its roles and claims, the
 * component registry, and a storage dictionary keyed by type. It also carries the transaction,
 * system and business times, the ticket and call identifiers, and paging values for searches. Data
 * contexts hold entity changes until SubmitChanges, and messages gather in Messages.
 */
using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSTransactionContext
    {
        IWsPrincipal WsPrincipal { get; }

        IComponentRegistry Registry { get; }

        IDictionary<Type, object> ContextStorage { get; }

        /// <summary>
        /// Reads ContextStorage by a Type key and returns the entry as TValue.
        /// </summary>
        TValue GetContextStorageValue<TValue>(Type tkey);

        void AddRole(Type contextRole);

        bool IsInRole(Type contextRole);

        void CheckClaim(string claim);

        bool HasClaim(string claim);

        IList<string> GetRoles();

        IList<string> GetClaims();

        string CurrentUser { get; }

        string CurrentUserSid { get; }

        /// <summary>
        /// PrincipalId is a read-only int, while NlPrincipalId is nullable and settable.
        /// </summary>
        int PrincipalId { get; }
        int? NlPrincipalId { get; set; }

        SelectLockModeEnum DefaultLockMode { get; }

        DateTime TransactionTime { get; }

        DateTime? SystemTime { get; set; }

        DateTime BusinessTime { get; set; }

        long? TransactionId { get; set; }

        string TransactionTicket { get; set; }

        string OperationId { get; }

        string ModuleId { get; }

        string CallId { get; }

        string CorrelationId { get; set; }

        /// <summary>
        /// SearchRecNoFrom and SearchPageSize are read-only here, while SearchRecNoDelivered can be
        /// set.
        /// </summary>
        long SearchRecNoFrom { get; }

        int SearchPageSize { get; }

        int SearchRecNoDelivered { get; set; }

        long? SearchRecNoTotal { get; }

        void UseNewTicket();

        T GetDataContext<T>() where T : IWSDataContext, new();

        void SubmitChanges();

        bool IsAttached(ICommonDataEntityBase entity);

        void AddMessage(IWSMessage message);

        IList<IWSMessage> Messages { get; }
    }
}
