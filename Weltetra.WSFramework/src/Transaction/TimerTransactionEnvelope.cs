/*
 * Envelopes for background work run under the system account. Each constructor impersonates that
 * account and starts a stopwatch on the timer trace source. It then creates a new transaction
 * context and runs the service-context setup once per class. Finally it may take a new ticket, and
 * it opens a transaction scope whose timeout in seconds comes from application settings. The timer
 * and job variants differ only in the type of their Job property.
 */
using System;
using Weltetra.Component.Interfaces;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Settings;

namespace Weltetra.WSFramework.Transaction
{
    public class TimerTransactionEnvelope : WSTransactionEnvelope
    {
        /// <summary>
        /// Static, so each of the two envelope classes keeps its own flag and runs
        /// InitServiceContext once for its class; both lock the shared base _sync object.
        /// </summary>
        static bool _initialized = false;

        public TimerTransactionEnvelope(string resourceName, bool useNewTicket) : base(resourceName)
        {
            var secMdl = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>();
            secMdl.ImpersonateSystemAccount();



            _serviceOperationStopwatch = new OperationStopwatch(
                TimerTraceSources.BeginEndTraceSource, resourceName,
                string.Format("client:'{0}'", secMdl.CurrentPrincipal.Identity.Name));

            WSTransactionContext tx = WSTransactionContext.CreateTransactionContext(false);

            // Double-checked: the outer test skips the lock once the flag is set, and the inner
            // test stops a thread that waited on the lock from repeating the setup.
            if (!_initialized)
            {
                lock (_sync)
                {
                    if (!_initialized)
                    {
                        tx.TransactionService.InitServiceContext();
                        _initialized = true;
                    }
                }
            }


            if (useNewTicket)
            {
                tx.UseNewTicket();
            }

            // The setting is read as whole seconds, so a value of 120 gives a two-minute scope. A
            // non-numeric value makes int.Parse throw here, after the context has already been
            // created.
            CreateTransactionScope(new TimeSpan(0, 0, int.Parse(WSApplicationSettings.GetSetting(ApplicationSettingsEnum.JobServiceTransactionTimeout))));
        }

        /// <summary>
        /// Points the stopwatch at the fault source before writing the error. The trace receives
        /// ex.ToString(), while the caller receives the serialised fault.
        /// </summary>
        public override string LogException(Exception ex)
        {
            _serviceOperationStopwatch.TraceSource = TimerTraceSources.FaultTraceSource;
            string output = SerializeException(ex);

            _serviceOperationStopwatch.WriteError(ex.ToString());
            return output;
        }

        public IWSAsyncJob Job { get; set; }
    }

    /// <summary>
    /// Same steps as TimerTransactionEnvelope, with its own once-only flag.
    /// </summary>
    public class JobTransactionEnvelope : WSTransactionEnvelope
    {
        static bool _initialized = false;

        public JobTransactionEnvelope(string resourceName, bool useNewTicket) : base(resourceName)
        {
			var secMdl = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>();
            secMdl.ImpersonateSystemAccount();


            _serviceOperationStopwatch = new OperationStopwatch(
                TimerTraceSources.BeginEndTraceSource, resourceName,
                string.Format("client:'{0}'", secMdl.CurrentPrincipal.Identity.Name));

            WSTransactionContext tx = WSTransactionContext.CreateTransactionContext(false);

            if (!_initialized)
            {
                lock (_sync)
                {
                    if (!_initialized)
                    {
                        tx.TransactionService.InitServiceContext();
                        _initialized = true;
                    }
                }
            }


            if (useNewTicket)
            {
                tx.UseNewTicket();
            }

            CreateTransactionScope(new TimeSpan(0, 0, int.Parse(WSApplicationSettings.GetSetting(ApplicationSettingsEnum.JobServiceTransactionTimeout))));
        }

        public override string LogException(Exception ex)
        {
            _serviceOperationStopwatch.TraceSource = TimerTraceSources.FaultTraceSource;
            string output = SerializeException(ex);

            _serviceOperationStopwatch.WriteError(ex.ToString());
            return output;
        }

        public IWSScheduledJob Job { get; set; }
    }
}
