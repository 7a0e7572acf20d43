using System;
using System.Collections.Generic;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Svc;

namespace Weltetra.WSFramework.Transaction
{
    /// <summary>
    /// Represents Transaction Context of WSFramework. 
    /// </summary>
    public class WSTransactionContext : IWSTransactionContext
    {
        /// <summary>
        /// Resolved once, when the type is initialized, and shared by every context. Later registry
        /// changes are not seen.
        /// </summary>
        private static IWSTransactionService _tranSvc = ComponentRegistryStorage.Instance.GetService<IWSTransactionService>();

        private IWsPrincipal mWsPrincipal;
        #region Transaction scope

        /// <summary>
        /// Stack of transaction scopes in case WSTransactions are nested. IT IS NOT thread safe. 
        /// </summary>
        protected Stack<WSTransactionScope> _tranScopeStack;

        /// <summary>
        /// Attach object to current transaction scope
        /// </summary>
        /// <param name="entity"> objects to attach to Transaction Context</param>
        public void AttachInternal(ICommonDataEntityBase entity)
        {
            TransactionScope.AttachInternal(entity);
        }

        ///<summary>
        ///Is entity attached to this transaction context.
        ///</summary>
        ///<param name="entity"></param>
        ///<returns></returns>
        public bool IsAttached(ICommonDataEntityBase entity)
        {
            return TransactionScope.IsAttached(entity);
        }

        internal WSTransactionScope TransactionScope
        {
            // The innermost, most recently pushed scope. Peek on an empty stack throws
            // InvalidOperationException. So AttachInternal, IsAttached, GetDataContext and
            // SubmitChanges need a scope, for example from a context created with
            // externalTransactionContext true.
            get { return _tranScopeStack.Peek(); }
        }

        internal Stack<WSTransactionScope> TransactionScopes
        {
            get { return _tranScopeStack; }
        }

        /// <summary>
        /// Releases all critical resources used by this transaction context and all transaction scopes.
        /// If called, context should not be used anymore.
        /// </summary>
        ///
        public void ReleaseOperationResources()
        {
            // The loop ends only if each Dispose pops its own scope off this stack. Scopes are
            // disposed innermost first.
            while (_tranScopeStack.Count > 0)
                TransactionScope.Dispose();
        }


        #endregion

        #region Context storage

        /// <summary>
        /// Storage for use in application. You can all access this Dictionary directly to 
        /// store information (key - type T should be something like typeof(T), value entity ofTyp
        /// </summary>
        protected Dictionary<Type, Object> _contextStorage;

        /// <summary>
        /// Storage for use in application. You can all access this Dictionary directly to 
        /// store information (key - type T should be something like typeof(T), value entity ofTyp T)
        /// </summary>
        public IDictionary<Type, Object> ContextStorage
        {
            get
            {
                // Created on first access. GetContextStorageValue reads without creating it.
                if (_contextStorage == null) _contextStorage = new Dictionary<Type, object>();
                return _contextStorage;
            }
        }

        /// <summary>
        /// Returns default(TValue) when nothing is stored under tkey. A stored value of another
        /// type makes the cast throw InvalidCastException. A null tkey throws ArgumentNullException
        /// once the storage exists.
        /// </summary>
        public TValue GetContextStorageValue<TValue>(Type tkey)
        {
            if (_contextStorage == null) return default(TValue);
            Object val;
            if (_contextStorage.TryGetValue(tkey, out val))
            {
                return (TValue)val;
            }
            return default(TValue);
        }

        #endregion

        #region Create / Get

        public WSTransactionContext()
        {
            _tranScopeStack = new Stack<WSTransactionScope>();
            _ModuleId = Guid.Empty.ToString("B");
        }

        /// <summary>
        /// <p>
        /// Creates a new transaction context.
        /// It constructs a new new WSTransactionContext for the current thread
        /// and store this context so that the current thread has an access to it.
        /// </p>
        /// <p>
        /// If <code>externalTransactionContext</code> is true, it 
        /// creates a new transaction scope, so that the 
        /// current thread has an access to the database transaction.
        /// </p>
        /// </summary>
        /// <param name="externalTransactionContext">True to create a transaction scope</param>
        ///
        /// <seealso cref="GetTransactionContext"/>    
        public static WSTransactionContext CreateTransactionContext(Boolean externalTransactionContext)
        {
            // Stored before anything else, so code running later in this method, including the
            // scope constructor, finds it through GetTransactionContextInternal. It replaces any
            // context stored earlier for the same call.
            WSTransactionContext ctx = new WSTransactionContext();
            CallContextManager.SetData("WSTransactionContext", ctx);
            // Both times start at the same UTC instant. SystemTime is left null.
            ctx.TransactionTime = ctx.BusinessTime = DateTime.UtcNow;
            // OperationId is the SOAP action only inside a WCF operation; otherwise it stays null.
            if(System.ServiceModel.OperationContext.Current != null)
            ctx.OperationId = System.ServiceModel.OperationContext.Current.IncomingMessageHeaders.Action;

            // récupérer et cacher identité du user courant
            IWsIdentity ident = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>().CurrentPrincipal.WsIdentity;
            // Name and SID are copied once here. WsPrincipal is fetched separately on its first
            // use.
            ctx.CurrentUser = ident.Name;
            ctx.CurrentUserSid = ident.Sid;

            // DB context selon flag
            if (externalTransactionContext)
            {
                // The scope is not kept in a variable; ReleaseOperationResources disposes whatever
                // sits on the stack. Without the flag the stack stays empty, and scope-based
                // members throw.
                new WSTransactionScope(true);
            }
            // A snapshot of CallId at creation. CallId itself is read live from the correlation
            // manager.
            ctx.CorrelationId = ctx.CallId;
            return ctx;
        }

        /// <summary>
        /// <p>
        /// It returns a current transaction context for the curernt thread.  
        /// </p>
        /// </summary>
        /// <returns>Currently active transation context.</returns>
        /// <exception cref="Exception">throws if no transaction context is available on the current thread</exception>
        public static WSTransactionContext GetTransactionContextInternal()
        {
            return GetTransactionContextInternal(true);
        }
        public static WSTransactionContext GetTransactionContextInternal(Boolean throwException)
        {
            // The context is found only within the WCF operation, HTTP request or thread in which
            // it was created, following CallContextManager's precedence.
            Object ctxi = CallContextManager.GetData("WSTransactionContext");
            if (ctxi == null)
            {
                if(throwException)
                    throw new Exception("GKOTransactionContext is null for current thread. Missing call of CreateTransactionContext()");
                return null;
            }
            // A value of another type under this key yields null, even when throwException is
            // true.
            return ctxi as WSTransactionContext;
        }

        public static IWSTransactionContext GetTransactionContext()
        {
            return GetTransactionContextInternal(true);
        }
            #endregion
        #region IWSTransactionContext Members

        public IComponentRegistry Registry
        {
            get
            {
                return ComponentRegistryStorage.Instance;
            }
        }

        public Weltetra.WSFramework.Interface.IWSTransactionService TransactionService
        {
            get { return _tranSvc; }
        }

        #region Authorization

        ///<summary>
        /// Adds the claim of the secured object type to the principal's roles.
        ///</summary>
        ///<param name="contextRole"></param>
        public void AddRole(Type contextRole)
        {
            // Only the first WSSecuredObjectAttribute is used. A type without one adds no role,
            // and IsInRole then returns false. A null contextRole throws NullReferenceException.
            object[] attrSet = contextRole.GetCustomAttributes(typeof(WSSecuredObjectAttribute), false);
            if (attrSet != null && attrSet.Length > 0)
            {
                WSSecuredObjectAttribute claimAttr = (WSSecuredObjectAttribute)attrSet[0];
                this.WsPrincipal.AddRole(claimAttr.Claim);
            }
        }
        public bool IsInRole(Type contextRole)
        {
            object[] attrSet = contextRole.GetCustomAttributes(typeof(WSSecuredObjectAttribute), false);
            if (attrSet != null && attrSet.Length > 0)
            {
                WSSecuredObjectAttribute claimAttr = (WSSecuredObjectAttribute)attrSet[0];
                return this.WsPrincipal.IsInRole(claimAttr.Claim);
            }
            return false;
        }
        public void CheckClaim(string claim)
        {
            this.WsPrincipal.CheckClaim(claim);
        }

        public bool HasClaim(string claim)
        {
            return this.WsPrincipal.HasClaim(claim);
        }

        public IList<string> GetClaims()
        {
            return this.WsPrincipal.GetClaims();
        }

        public IList<string> GetRoles()
        {
            return this.WsPrincipal.GetRoles();
        }

        public IWsPrincipal WsPrincipal
        {
            get
            {
                // Resolved on first use and kept for the life of the context.
                if (mWsPrincipal == null)
                {
                    mWsPrincipal = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>().CurrentPrincipal;
                }
                return mWsPrincipal;
            }
        }

        ///<summary>
        /// Current user (login name)
        ///</summary>
        public String CurrentUser { get; set; }

        ///<summary>
        /// Current user SID
        ///</summary>
        public String CurrentUserSid { get; set; }

        /// <summary>
        /// Principal (login id of employee)
        /// </summary>
        public Int32 PrincipalId 
        {
            get 
            {
                // Throws until NlPrincipalId is set. Read NlPrincipalId where the user may not be
                // authenticated yet.
                if (NlPrincipalId == null)
                {
                    throw new WSInfrastructureException(typeof(Exceptions.Properties.WSInfrastructureError.ErrUserNotAuthenticated));
                }
                return (Int32)NlPrincipalId;
            }
        }

        ///<summary>
        /// Internal nullable representation of PrincipalId for user that may not be logged yet (login, etc.)
        ///</summary>
        public Int32? NlPrincipalId { get; set; }
        #endregion

        #region Lock mode
        /// <summary>
        /// Selection lock mode (NoLock, ReadLock, UpdateLock)
        /// </summary>
        public Int32? LockModeInternal { get; set; }
        /// <summary>
        /// Selection lock mode (NoLock, ReadLock, UpdateLock)
        /// </summary>
        public Int32? SelectModeInternal { get; set; }

        /// <summary>
        /// Default lock mode used. Note that if SelectLock is specified, it always takes precendece
        /// </summary>
        public SelectLockModeEnum DefaultLockMode
        {
            // Constant. Nothing here reads LockModeInternal or SelectModeInternal.
            get { return SelectLockModeEnum.ReadLock; }
        }
        #endregion

        ///<summary>
        /// Transaction (businesis) time. This is time value that is common in the DB for retrieval
        /// of all data in current (SOAP) operation. this time can be selectable
        /// This value is advanced after modyfing data, so that newly created or modified
        /// entities have a different business date time. I.e. it determines also the TransactionTime
        /// attached to each new (and updated) history record.
        ///</summary>
        public DateTime TransactionTime { get; set; }

        ///<summary>
        /// Business Time, this is time that is used as a default time to compute
        /// the history state. It does not advance after modifying data.
        ///</summary>
        public DateTime BusinessTime { get; set; }

        ///<summary>
        /// System (technical) time of the current port port. This is time when we entered 
        /// the port. There is no other time specified (after DB operation ...)
        ///</summary>
        public DateTime? SystemTime { get; set; }

        /// <summary>
        /// Gets and sets current transaction ID, which will be committed as well as ticket 
        /// so that it represents the log message on the server.
        /// </summary>
        public Int64? TransactionId { get; set; }

        /// <summary>
        /// Gets the transaction ticket which will be cached in each history record committed through
        /// the current transaction scope
        /// </summary>
        public String TransactionTicket { get; set; }

        /// <summary>
        /// Stable operation ID. Used to identify logically related proccessing in the SOAP SERVER,
        /// for instance in the log files. It says actually what SOAP operation is being called
        /// on the SERVER.
        /// </summary>
        public String OperationId { get; set; }

        /// <summary>
        /// Call Id, which represents the CLIENT -> SERVER transaction that has a unique ID.
        /// Taken from the actual operation id of the trace correlation manager.
        /// </summary>
        public String CallId {
            // Not stored; each read returns the correlation manager's current operation id.
            get { return CorrelationManager.ActualOperationId; }
        }
        /// <summary>
        /// Correlation Id for CLIENT <-> SERVER interactions.
        /// </summary>
        public String CorrelationId { get; set; }

        /// <summary>
        /// Fetches cached DataContext
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetDataContext<T>() where T : IWSDataContext, new()
        {
            return TransactionScope.GetDataContext<T>();
        }

        /// <summary>
        /// Submits all cached changes to DB (and finalize SearchQuery if any)
        /// </summary>
        public void SubmitChanges()
        {
            TransactionScope.SubmitChanges();
        }

        /// <summary>
        /// XML Input Namespace map - Defined in context to allow internal service operations instancing
        /// inherit namespace definition. For instance, server internal service Service1 makes an 
        /// instance of Service2, which generates XPath with private namespace for SOAP fault,
        /// which is not readable by the client. This enables mutual namespaces in the input call +
        /// in this internal XPath generation.
        /// </summary>
        protected Dictionary<String, String> _namespaceMap;

        /// <summary>
        /// XML Input Namespace map - Defined in context to allow internal service operations instancing
        /// inherit namespace definition. For instance, server internal service Service1 makes an 
        /// instance of Service2, which generates XPath with private namespace for SOAP fault,
        /// which is not readable by the client. This enables mutual namespaces in the input call +
        /// in this internal XPath generation.
        /// </summary>
        public IDictionary<String, String> InputXmlNamespaceMap
        {
            get
            {
                // Created on first access. SOAP fault building lists every entry when an item
                // carries an XPath.
                if (_namespaceMap == null) _namespaceMap = new Dictionary<string, string>();
                return _namespaceMap;
            }
        }

        /// <summary>
        /// Returns namespace prefix - if not defined in this context, it is added and returned as "n" + number of
        /// predefined namespace in this context.
        /// </summary>
        /// <param name="fullNs"></param>
        /// <returns></returns>
        public String GetNamespacePrefix(string fullNs)
        {
            String shortPrefix;
            if (InputXmlNamespaceMap.TryGetValue(fullNs, out shortPrefix))
            {
                return shortPrefix;
            }
            // The prefix is "n" plus the entry count before adding; with two entries, the next is
            // "n2". Prefixes stay distinct only while the map grows through this method alone. A
            // null fullNs throws ArgumentNullException from the lookup.
            shortPrefix = "n" + InputXmlNamespaceMap.Count;
            InputXmlNamespaceMap.Add(fullNs, shortPrefix);
            return shortPrefix;
        }

        /// <summary>
        /// Force re-evaluate new ticket on DB level, for this context. This ticket is later
        /// used to find the log for specific DB transaction on the server (etc.)
        /// </summary>
        public void UseNewTicket()
        {
            TransactionService.UseNewTicket();
        }

        ///<summary>
        ///Module ID
        ///</summary>
        public String ModuleId
        {
            get
            {
                return _ModuleId;
            }
            set
            {
                _ModuleId = value;
            }
        }
        private String _ModuleId;

        #region search pagging
        ///<summary>
        ///Search fetch specific - from record
        ///</summary>
        public Int64 SearchRecNoFrom { get; set; }

        ///<summary>
        ///Search fetch specific - page size
        ///</summary>
        public Int32 SearchPageSize { get; set; }

        ///<summary>
        ///Search fetch specific - delivered to client
        ///</summary>
        public Int32 SearchRecNoDelivered { get; set; }

        ///<summary>
        ///Search fetch specific - Total (full query), if supported by WSFramework BL
        ///</summary>
        public Int64? SearchRecNoTotal { get; set; }
        #endregion
        #endregion

        #region Messages
        /// <summary>
        /// Adds messages. Messages are used to transfer to the output each message gathered during 
        /// BL processing. Messages are purely informative.  
        /// </summary>
        /// <param name="message"></param>
        public void AddMessage(IWSMessage message)
        {
            // Messages returns null until the first message is added. Duplicates and nulls are
            // kept as given.
            if(_messages == null)
            {
                _messages = new List<IWSMessage>();
            }
            _messages.Add(message);
        }
        /// <summary>
        /// Returns gathered messages.
        /// </summary>
        /// <returns></returns>
        public IList<IWSMessage> Messages { get { return _messages; } }


        protected IList<IWSMessage> _messages;
        #endregion
    }
}
