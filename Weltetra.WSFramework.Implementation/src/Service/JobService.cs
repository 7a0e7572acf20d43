/*
 * Stores deferred jobs in a database table and runs them, handing each to a handler component
 * created from the job's Guid. CreateJob inserts a row tagged with the key from GetKey and, when
 * the job is already due, raises a cluster sync point that reaches subscribed nodes through
 * OnSyncPointChange. A timer started by StartService polls as well, and both paths go through
 * ExecuteAllJobs, which reads the jobs and dispatches each one asynchronously to ExecuteOneJob.
 * ExecuteOneJob takes an exclusive cluster lock named after the job, reads the row again, runs the
 * handler and deletes the row, all inside one transaction envelope.
 */
namespace Weltetra.WSFramework.Service {
    using System;
    using System.Diagnostics;
    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Interface;
    using Weltetra.WSFramework.Transaction;
    using System.ServiceModel;
    using Weltetra.Gems.Trace;
    using CorrelationManager = Weltetra.Gems.Trace.CorrelationManager;
    using Weltetra.WSFramework.IoC;
    using global::Components.Weltetra.WSFramework.NG.DataClasses;
    using Weltetra.WSFramework.Settings;
    using System.Security.Principal;
    using System.Collections.Generic;

    [Component]
    public class JobService : IService, IWSJobService, IWSClusterSyncNotify
    {
        #region Fields
        /// <summary>
        /// Created only by StartService when the configured interval is positive, so it stays null
        /// otherwise; StopService checks for that.
        /// </summary>
        private System.Timers.Timer _timer;
        #endregion

        #region Methods
        /// <summary>
        /// Partitions the job table by host: under a debugger jobs are keyed by machine name,
        /// otherwise by the process account's domain SID (its domain name where the runtime has no
        /// SIDs), so the two never pick up each other's jobs.
        /// </summary>
        protected string GetKey(IWSTransactionContext ctx)
        {
            if (Debugger.IsAttached)
                return Environment.MachineName.ToUpper();
            try
            {
                return WindowsIdentity.GetCurrent().User.AccountDomainSid.ToString().ToLower();
            }
            catch (NotImplementedException)
            {
                // Mono implements no account SIDs (WindowsIdentity.User throws).
                return Environment.UserDomainName.ToLower();
            }
        }

        public void CreateJob(string name, DateTime? runAt, Guid component, string userData)
        { 
            var ctx = WSTransactionContext.GetTransactionContext();
            
            // A missing runAt becomes the transaction time, so the job counts as due and the sync
            // point below is raised.
            if (!runAt.HasValue)
            {
                runAt = ctx.TransactionTime;
            }

            var dsc = ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>();

            long? asyncJobId;
            // The host key from GetKey is stored with the row, and the same key is passed when
            // jobs are read back in ExecuteAllJobs and ExecuteOneJob.
            dsc.SpInsertAsyncJobSST(out asyncJobId, name, runAt, component, userData, GetKey(ctx));
            // Only jobs due at or before the transaction time notify the cluster at once. For
            // example, a runAt one hour ahead raises no sync point and is left to a later
            // ExecuteAllJobs pass from the timer.
            if (runAt <= ctx.TransactionTime)
            {
                var clusterService = ComponentRegistryStorage.Instance.GetService<IWSClusterSyncService>();
                clusterService.SetSyncPoint(typeof(JobService).FullName, WSClusterSyncNotifyOptions.NotifyOnce);
            }
        }

        public void OnSyncPointChange(IList<string> changedRegisterList)
        {
            // Other registers in the change list are ignored; only the JobService register
            // triggers a run.
            if (changedRegisterList.Contains(typeof(JobService).FullName))
            {
                ExecuteAllJobs();
            }
        }

        /// <summary>
        /// Lets ExecuteAllJobs run ExecuteOneJob on a thread-pool thread through BeginInvoke, with
        /// Callback as the completion.
        /// </summary>
        public delegate void ExecuteOneJobDelegate(TAsyncJobSST job);

        protected void ExecuteOneJob(TAsyncJobSST job)
        {
            string callId = null;

            try
            {
                using (var envelope = new TimerTransactionEnvelope(job.SvJobName, true))
                {
                    // callId is captured inside the using block so the outer catch can log it. If
                    // the envelope constructor throws, callId is still null in that log line.
                    callId = CorrelationManager.ActualOperationId;
                    try
                    {
                        IWSTransactionContext ctx = WSTransactionContext.GetTransactionContext();
                        var asyncJobDC = ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>();

                        // Only a Granted or GrantedWithWaiting result lets the job run; any other
                        // result skips the job, yet the envelope below still commits.
                        using (var j = new ClusterLock(job.SvJobName, ClusterLockModeEnum.Exclusive, 0))
                        {
                            if (j.LockResult == ClusterLockEnum.Granted || j.LockResult == ClusterLockEnum.GrantedWithWaiting)
                            {
                                // The row is read again under the lock, and the handler runs only
                                // if exactly one row comes back. Zero rows, for example because
                                // the row is gone since ExecuteAllJobs listed it, skip the job.
                                var response = ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>().SpGetAsyncJobSST(job.NjAsyncJobId, ctx.TransactionTime, GetKey(ctx));

                                var asyncJobs = response.tAsyncJob;

                                if (asyncJobs.Count == 1)
                                {
                                    IWSJobHandler handler = (IWSJobHandler)ComponentRegistryStorage.Instance.CreateComponent(job.UuComponent.Value);
                                    envelope.Job = job;
                                    handler.ExecuteJob(envelope);

                                    // The row is deleted only after the handler returns. If the
                                    // handler throws, the delete and the commit are skipped, the
                                    // envelope logs the exception, and the row stays.
                                    asyncJobDC.SpDeleteAsyncJobSST(job.NjAsyncJobId);
                                }
                            }
                        }
                        // Also reached when the lock was refused or no row matched, so those runs
                        // commit with no changes.
                        envelope.Commit();
                    }
                    catch (Exception fx)
                    {
                        envelope.LogException(fx);
                    }
                }
            }
            catch (Exception fx)
            {
                Tracer.WriteError(TimerTraceSources.FaultTraceSource, string.Format("CallId = '{0}' {1}", callId, fx));
            }
        }

        public void Callback(IAsyncResult ar)
        {
            var del = (ExecuteOneJobDelegate)ar.AsyncState;

            // The delegate arrives as the async state set in ExecuteAllJobs. EndInvoke completes
            // the call and would rethrow its exception, but ExecuteOneJob catches all exceptions
            // itself.
            del.EndInvoke(ar);
        }

        protected void ExecuteAllJobs()
        {
            string callId = null;
            try
            {
                using (var envelope = new TimerTransactionEnvelope("ExecuteAllJobs", false))
                {
                    callId = CorrelationManager.ActualOperationId;
                    try
                    {
                        IWSTransactionContext ctx = WSTransactionContext.GetTransactionContext();

                        // A null job id asks for all jobs under this host key at the transaction
                        // time, rather than one job.
                        var response = ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>().SpGetAsyncJobSST(null, ctx.TransactionTime, GetKey(ctx));

                        var asyncJobs = response.tAsyncJob;

                        foreach (var job in asyncJobs)
                        {
                            var del = new ExecuteOneJobDelegate(ExecuteOneJob);
                            var ac = new AsyncCallback(Callback);
                            // Each job runs on its own thread-pool thread with its own envelope.
                            // This envelope commits without waiting for them, so jobs can still be
                            // running after ExecuteAllJobs returns.
                            del.BeginInvoke(job, ac, del);
                        }

                        envelope.Commit();                        
                    }
                    catch (Exception fx)
                    {
                        envelope.LogException(fx);
                    }
                }
            }
            catch(Exception fx)
            {
                Tracer.WriteError(TimerTraceSources.FaultTraceSource, string.Format("CallId = '{0}' {1}", callId, fx));
            }
        }

        protected void TimerAllJobs(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Stopping the timer keeps ticks from overlapping while jobs are listed and
                // dispatched. The finally block restarts it even if ExecuteAllJobs throws.
                _timer.Stop();

                ExecuteAllJobs();
            }
            finally
            {
                _timer.Start();
            }
        }

        public void StartService()
        {
            // The setting is in seconds. For example, "30" gives an interval of 30000 ms.
            string sTimerInterval = WSApplicationSettings.GetSetting(ApplicationSettingsEnum.JobServiceTimeInterval);

            double timerInterval = 60.0; // sec

            // If the text does not parse, TryParse sets timerInterval to 0. The check below then
            // leaves both the timer and the cluster subscription off, so "abc" disables the
            // service.
            if (!string.IsNullOrEmpty(sTimerInterval)) double.TryParse(sTimerInterval, out timerInterval);

            // A zero or negative interval also skips SubscribeRecipient, so sync points raised by
            // CreateJob never reach this node.
            if (0.0 < timerInterval)
            {
                timerInterval *= 1000;

                _timer = new System.Timers.Timer();

                _timer.Interval = timerInterval;
                _timer.Elapsed += new System.Timers.ElapsedEventHandler(TimerAllJobs);

                _timer.Start();

                var clusterService = ComponentRegistryStorage.Instance.GetService<IWSClusterSyncService>();
                clusterService.SubscribeRecipient(typeof(JobService).FullName, this);
            }
        }

        public void StopService()
        {
            if (_timer == null) return;

            _timer.Stop();

            _timer.Dispose();
        }
        #endregion
    }
}
