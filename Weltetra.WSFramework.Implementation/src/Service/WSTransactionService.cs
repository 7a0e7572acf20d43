/*
 * Drives the per-request transaction lifecycle through stored procedures on the framework data
 * context, sharing state through the current WSTransactionContext. Init copies optional ticket,
 * time and paging values from the incoming envelope into the context. It then calls SpInitSST
 * inside a WSTransactionScope to obtain the principal and transaction id, and forwards returned
 * synch points to the cluster sync service. UseNewTicket registers and consumes a ticket to obtain
 * a transaction id when none is set, Commit and Rollback close it by clearing TransactionId, and
 * Done copies the transaction time and call id to the outgoing envelope. A null TransactionId
 * means no open transaction, and every method checks or resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Weltetra.WSFramework.Interface;
using Weltetra.Gems.Trace;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.IoC;
using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;
using Components.Weltetra.WSFramework.NG.DataClasses;
using Weltetra.WSFramework.Utils;

namespace Weltetra.WSFramework.Service
{
	[Component]
	public class WSTransactionService : IService, IWSTransactionService
	{
		#region IService

		#region Service Trace Source
		/// <summary>
		/// Data layer trace source
		/// </summary>
		private static readonly TraceSource DbTraceSource = Tracer.GetSource("DB");	
		#endregion

		/// <summary>
		/// Starts the service.
		/// </summary>
		public void StartService()
		{
		}

		/// <summary>
		/// Stops the service.
		/// </summary>
		public void StopService()
		{
		}

        #endregion

        #region IWSTransactionService

        /// <summary>
		/// Commits transaction.
		/// </summary>
		public void Commit()
		{
			IWSTransactionContext context = WSTransactionContext.GetTransactionContext();
			// Without a transaction id there is nothing to commit, so the call returns silently.
			if (context.TransactionId == null)
			{
				return;
			}
#pragma warning disable 612, 618
			context.GetDataContext<WeltetraWSFrameworkNGDataContext>().StCommitTidSST(context.TransactionId, context.NlPrincipalId);
#pragma warning restore 612, 618

			// Clearing the id makes a later Commit or Rollback on the same context a no-op.
			context.TransactionId = null;
		}

		/// <summary>
		/// Rollbacks transaction.
		/// </summary>
		public void Rollback()
		{
			// Rollback returns without action when there is no context or no open transaction.
			IWSTransactionContext context = WSTransactionContext.GetTransactionContextInternal(false);
			if (context == null)
			{
				return;
			}
			if (context.TransactionId == null)
			{
				return;
			}

			// Complete is reached only after the procedure succeeds and the id is cleared. If the
			// procedure throws, the scope is disposed uncompleted and the id stays set.
			using (WSTransactionScope transactionScope = new WSTransactionScope())
			{
#pragma warning disable 612, 618
				context.GetDataContext<WeltetraWSFrameworkNGDataContext>().StRollbackTidSST(context.TransactionId);
#pragma warning restore 612, 618


				context.TransactionId = null;
				transactionScope.Complete();
			}
		}

		/// <summary>
		/// Gets new transactions id.
		/// </summary>
		/// <param name="count"></param>
		/// <param name="operationId"></param>
		/// <returns></returns>
		protected StGetNewTidsSSTResponse GetNewTids(int count, string operationId)
		{

			WSTransactionContext context = WSTransactionContext.GetTransactionContextInternal();
#pragma warning disable 612, 618
			// new Guid throws a FormatException if ModuleId is not a GUID string.
			return  context.GetDataContext<WeltetraWSFrameworkNGDataContext>().StGetNewTidsSST(operationId,context.NlPrincipalId,context.CurrentUser,new Guid(context.ModuleId),null,count);
#pragma warning restore 612, 618
		}


		/// <summary>
		/// Get new tickets.
		/// </summary>
		/// <param name="count"></param>
		/// <param name="operationId"></param>
		/// <returns></returns>
		public IList<IWSTicket> GetNewTickets(int count, string operationId)
		{
			#region Validate params
			// Rejects a bad operation id before any database call.
			Validator.ValidateOperationId(operationId);
		 	#endregion

			WSTransactionContext context = WSTransactionContext.GetTransactionContextInternal();
#pragma warning disable 612, 618
			WeltetraWSFrameworkNGDataContext dc = context.GetDataContext<WeltetraWSFrameworkNGDataContext>();
#pragma warning restore 612, 618
			// A negative count makes the List constructor throw; zero returns an empty list
			// without calling the database.
			List<IWSTicket> tickets = new List<IWSTicket>(count);
			Random rnd = new Random();
			for (int i = 0; i < count; i++)
			{
#pragma warning disable 612, 618
				string svTicket;
				// Registers one ticket per iteration, each keyed by a random number string; only
				// the returned ticket string is kept.
				dc.StRegisterTicketSST(rnd.Next().ToString(), operationId, context.NlPrincipalId, context.CurrentUser, new Guid(context.ModuleId), null, out svTicket);
#pragma warning restore 612, 618
				tickets.Add(new TicketSST { SvTicket = svTicket });
			}
			return tickets;
		}

		/// <summary>
		/// Uses new ticket.
		/// </summary>
		public void UseNewTicket()
		{
			Random rnd = new Random();

			#region Create context
			WSTransactionContext context = WSTransactionContext.GetTransactionContextInternal();
			#endregion

			WSTransactionScope oTransactionScope = null;
			try
			{
				#region Nepouzívat novy ticket, kdyz je definovaná existující transakce. Musela by se ignorovat. A tim se taky rozbije pouzivani FK dotazu v rámci jedné transakce.
				// Returning here happens before a scope is created, so the finally block has
				// nothing to dispose.
				if (context.TransactionId != null)
				{
					return;
				}
				#endregion

				/*
				 Jedine co musíme zajistit je platnost game-ticketu na GRS. Tim zabranime vubec jejimu vypoctu pro zbytecne transakce. Jelikoz vse probiha ve vstupni metode operace, 
				 je nemozne mit nejaky problem s platnosti vygenerovaneho ticketu.
				 * celé je v transakci, protoze pokud se nezavola registerticket  se useticketem muze tid vzit cizí registerticket
				 */
				string svTicket;

				oTransactionScope = new WSTransactionScope();
				WeltetraWSFrameworkNGDataContext dc =
#pragma warning disable 612, 618
 context.GetDataContext<WeltetraWSFrameworkNGDataContext>();
#pragma warning restore 612, 618
				dc.StRegisterTicketSST(rnd.Next().ToString(), context.OperationId, context.NlPrincipalId, context.CurrentUser, new Guid(context.ModuleId), null, out svTicket);

				long? nlTidSST;
				// Consumes the ticket just registered to obtain the transaction id, within the
				// same scope.
				dc.StUseTicketSST(svTicket, context.OperationId, context.NlPrincipalId, context.CallId, new Guid(context.ModuleId), null, out nlTidSST);

				context.TransactionTicket = svTicket;
				// Later Commit or Rollback calls act on this id.
				context.TransactionId = nlTidSST;

				oTransactionScope.Complete();
			}
			finally
			{
				// If anything above throws, the scope is disposed without Complete.
				if (oTransactionScope != null)
					oTransactionScope.Dispose();
			}

		}

        #endregion
        #region IWSTransportService

		/// <summary>
		/// Inits transaction envelope.
		/// </summary>
		public void Init(object transEnvIn)
		{
			ExecutionStateMonitor.StartProfiling();
			WSTransactionContext context = WSTransactionContext.GetTransactionContextInternal();
			// Each envelope interface is checked separately, so one object can supply a ticket,
			// times and paging at once. Values flagged empty leave the context unchanged.
			if (transEnvIn is ITransEnvUpdateIn)
			{
				ITransEnvUpdateIn updateIn = transEnvIn as ITransEnvUpdateIn;
				if (!updateIn.SvTicketEmpty)
				{
					context.TransactionTicket = updateIn.SvTicket;
				}
			}
			if (transEnvIn is ITransEnvTimeIn)
			{
				ITransEnvTimeIn tIn = transEnvIn as ITransEnvTimeIn;
				if (!tIn.SystemTimeEmpty)
				{
					context.SystemTime = tIn.SystemTime;
				}
				if (!tIn.BusinessTimeEmpty)
				{
					context.BusinessTime = tIn.BusinessTime.Value;
				}
			}
			if (transEnvIn is ITransEnvFindIn)
			{
				ITransEnvFindIn findIn = transEnvIn as ITransEnvFindIn;
				if (!findIn.RecordNumberFromEmpty)
				{
					context.SearchRecNoFrom = findIn.RecordNumberFrom.Value;
				}
				if (!findIn.PageSizeEmpty)
				{
					context.SearchPageSize = findIn.PageSize.Value;
				}
			}

			WSTransactionScope oTransactionScope = null;
			try
			{
			oTransactionScope = new WSTransactionScope();
			int? principalId = null;
			long? tid = null;
#pragma warning disable 612, 618
			WeltetraWSFrameworkNGDataContext dc = context.GetDataContext<WeltetraWSFrameworkNGDataContext>();
#pragma warning restore 612, 618

			IWSClusterSyncServiceInternal syncService = (IWSClusterSyncServiceInternal)ComponentRegistryStorage.Instance.GetService<IWSClusterSyncService>();
#pragma warning disable 612, 618
				// tid starts null and is passed by ref; principalId is an out value. Both are
				// stored in the context right after the call.
				SpInitSSTResponse response = dc.SpInitSST(context.TransactionTicket, null, context.OperationId, out principalId, context.CallId, new Guid(context.ModuleId), null, ref tid, context.CurrentUserSid, context.CurrentUser, syncService.Counter);
#pragma warning restore 612, 618
				context.NlPrincipalId = principalId;
			context.TransactionId = tid;
			
			// The service is optional: the null default means no registration, and user creation
			// is then skipped.
			IWSNewUserService newUserService = ComponentRegistryStorage.Instance.GetService<IWSNewUserService>(null, null, (IWSNewUserService)null);
			if (newUserService != null)
				newUserService.CreateNewUser();
			
			
			// Synch points are forwarded only when the response carries at least one.
			if (response != null && response.TSynchPoint.Count > 0)
			{
				List<IWSSynchPoint> synchPoints = new List<IWSSynchPoint>(response.TSynchPoint.Count);
				foreach (var rTSynchPoint in response.TSynchPoint)
				{
					synchPoints.Add(rTSynchPoint);
				}
				syncService.UpdateSynchPoints(synchPoints);
			}

			oTransactionScope.Complete();
		}
			finally
			{
				if (oTransactionScope != null)
					oTransactionScope.Dispose();
			}
		}

		/// <summary>
		/// Inits service context.
		/// </summary>
		public void InitServiceContext()
		{
			// None of the envelope checks match null, so only the database initialization runs.
			Init(null);
			WSTransactionContext context = WSTransactionContext.GetTransactionContextInternal();
			
			// If SpInitSST returned no principal, a new principal record is inserted for the
			// current user.
			if(context.NlPrincipalId == null)
			{
				 WSTransactionScope ws = null; 
				 try
         { 
				  ws = new WSTransactionScope();
					TPrincipalAAM newPrincipal = new TPrincipalAAM(); 
					newPrincipal.SvPrincipalSid = context.CurrentUserSid;
					newPrincipal.UvPrincipalName = context.CurrentUser;
					context.TransactionId = 0; //dummy nastaveni tid, aby se zaznamenavaly informace o vkladajicim id
					newPrincipal.InsertHistorical();
					context.SubmitChanges();
					// The id is read after SubmitChanges, once the insert has been sent.
					context.NlPrincipalId = newPrincipal.Id;
					ws.Complete();
				} 
				finally
        { 
					if (ws != null) 
						ws.Dispose(); 
				}
			}
			// Cleared in every case, including the placeholder 0, so the service context leaves no
			// open transaction.
			context.TransactionId = null;

		}
		
		/// <summary>
		/// Dones operation.
		/// </summary>
		public void Done(object transEnvOut)
		{
			WSTransactionContext context = WSTransactionContext.GetTransactionContextInternal();
			// Objects that are not ITransEnvOut, null included, receive nothing.
			if (transEnvOut is ITransEnvOut)
			{
				ITransEnvOut tOut = transEnvOut as ITransEnvOut;
				tOut.ServerTransactionDate = context.TransactionTime;
				tOut.CallId = context.CallId;
			}
		}

        #endregion
    }
}
