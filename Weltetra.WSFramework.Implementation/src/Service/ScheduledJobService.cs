/*
 * Keeps a table of scheduled jobs and runs the due ones, each through a handler component looked
 * up by the GUID stored with the job. CreateJob stores a row, and when a cron expression is given
 * it computes the first run time with a throwaway Quartz trigger. StartService starts a timer and
 * subscribes to cluster sync notifications, and both lead to ExecuteAllJobs. That pass reloads the
 * rows into the shared _scheduledJobs map under loaderlock and hands each due row not marked done
 * to ExecuteScheduledJob through an asynchronous delegate call. Each worker takes a cluster lock
 * named after the job, rereads the row and runs the handler, then marks a one-shot job done or
 * stores the next cron time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using Weltetra.WSFramework.Interface;
using Components.Weltetra.WSFramework.NG.DataClasses;
using Quartz;
using Quartz.Impl;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.Settings;
using Weltetra.Gems.Trace;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Xml.Xsl;

namespace Weltetra.WSFramework.Service
{
    [ComponentAttribute]
    public class ScheduledJobService: IService, IWSScheduledJobService, IWSClusterSyncNotify
    {
        /// <summary>
        /// Returned by CreateJob with the stored row's id and run time, either of which is null
        /// when the row leaves it empty.
        /// </summary>
        public class WSScheduledJob : IWSScheduledJob
        {
            #region IWSScheduledJob Members
            public long? NjJobId { get; set; }
            public DateTime? TsRunAt { get; set; }
            public string UvUserDataIn { get; set; }

            #endregion
        }
        
        /// <summary>
        /// Job type for the throwaway Quartz job that is scheduled only to read the trigger's next
        /// fire time and is deleted right after; its Execute does nothing.
        /// </summary>
        public class EmptyJob : IJob
        {
            public virtual System.Threading.Tasks.Task Execute(IJobExecutionContext context){ return System.Threading.Tasks.Task.CompletedTask; }
        }
        /// <summary>
        /// Created only by StartService when the period is positive, and null otherwise.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Business time of the latest ExecuteAllJobs pass and the cut-off for which loaded rows
        /// count as due; it starts at DateTime.MinValue, so the first timer tick always runs a
        /// pass.
        /// </summary>
        private DateTime RunTime;

        #region IWSScheduledJob Members
        /// <summary>
        /// Inserts a job row in its own transaction and returns its id and run time. With a cron
        /// expression, runAt is replaced by the expression's next fire time in UTC; an expression
        /// Quartz rejects still stores the row, but with NlDone 2, so its handler is never called.
        /// Without an expression, runAt is stored as given.
        /// </summary>
        public IWSScheduledJob CreateJob(string jobName, Guid guid, DateTime? runAt, string cronSchenduler, string dataIn, bool runOnlyOnce)
        {
            IWSScheduledJob job = new WSScheduledJob();

            using (JobTransactionEnvelope trans = new JobTransactionEnvelope("Scheduler - CreateJob" + jobName, false))
            {
                IWSTransactionContext ctx = WSTransactionContext.GetTransactionContext();
                WeltetraWSFrameworkNGDataContext db = ctx.GetDataContext< WeltetraWSFrameworkNGDataContext>();
                TScheduledJobSST tjob = new TScheduledJobSST
                {
                    SvJobName = jobName,
                    UuComponent = guid,
                    TsRunAt = runAt,
                    UvUserDataIn = dataIn,
                    NlDone = 0,
                    SvCronSchedule = cronSchenduler,
                    LvRunOnlyOnce = runOnlyOnce
                };

                if (cronSchenduler != null)
                {
                    try
                    {
                        // Quartz returns a trigger's first fire time when the job is scheduled, so
                        // scheduling under this name, reading that time and deleting the job at 71
                        // yields the next cron time without leaving a job in the scheduler.
                        ICronTrigger trigger = (ICronTrigger)TriggerBuilder.Create().WithIdentity(jobName, "group1").StartNow().WithCronSchedule(cronSchenduler).Build();
                        IJobDetail jobProfile = JobBuilder.Create(typeof(EmptyJob)).WithIdentity(jobName, "group1").Build();
                        IScheduler scheduler = new StdSchedulerFactory().GetScheduler().GetAwaiter().GetResult();
                        tjob.TsRunAt = scheduler.ScheduleJob(jobProfile, trigger).GetAwaiter().GetResult().UtcDateTime;
                        scheduler.DeleteJob(jobProfile.Key).GetAwaiter().GetResult();
                    }
                    catch (Exception)
                    {
                        tjob.NlDone = 2; // invalid Cron schenduler -> set err
                    }
                }
                // The row is written even when the cron check failed, so the error state 2 is
                // persisted.
                db.SpInsertUpdateScheduledJobSST(tjob);

                trans.Commit();

                // The id and run time are read from tjob after the insert call and the commit;
                // when its Empty flags are set, the returned values are null.
                job.NjJobId = tjob.NjJobIdEmpty ? (long?)null : tjob.NjJobId;
                job.TsRunAt = tjob.TsRunAtEmpty ? (DateTime?)null : tjob.TsRunAt;
            }
            return job;
        }
        #endregion

        #region IWSClusterSyncNotify Members

        /// <summary>
        /// StartService subscribes under this class's full name, so a change to that register
        /// starts an immediate pass on this node in addition to the timer.
        /// </summary>
        public void OnSyncPointChange(IList<string> changedRegisterList)
        {
            if (changedRegisterList.Contains(typeof(ScheduledJobService).FullName))
            {
                ExecuteAllJobs();
            }
        }

        #endregion

        /// <summary>
        /// Runs one dispatched row in its own transaction. The body runs only when the exclusive
        /// cluster lock named after the job is granted, and the row is reread under that lock so
        /// that a job finished by another worker in the meantime is seen and skipped. A handler
        /// exception is logged through the envelope at 164 and the Commit at 160 is skipped, so the
        /// update made at 155 is not committed.
        /// </summary>
        protected void ExecuteScheduledJob(TScheduledJobSST job)
        {
            string callId = null;
            try
            {
                using (JobTransactionEnvelope trans = new JobTransactionEnvelope(job.SvJobName, false))
                {
                    callId = CorrelationManager.ActualOperationId;
                    try
                    {
                        IWSTransactionContext ctx = WSTransactionContext.GetTransactionContext();
                        WeltetraWSFrameworkNGDataContext db = ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>();
                        using (ClusterLock cluatorLock = new ClusterLock(job.SvJobName, ClusterLockModeEnum.Exclusive, 0))
                        {
                            if (cluatorLock.LockResult == ClusterLockEnum.Granted || cluatorLock.LockResult == ClusterLockEnum.GrantedWithWaiting)
                            {
                                // The reread must return exactly one row; zero or several rows
                                // leave the job untouched, and the transaction is still committed.
                                SpGetScheduledJobSSTResponse response = db.SpGetScheduledJobSST(job);
                                if(response.tScheduledJob.Count == 1)
                                {
                                    TScheduledJobSST tjob = response.tScheduledJob[0];
                                    // 0 means pending, while 1 (done) and 2 (invalid cron
                                    // expression) are both set in this file; a null state also
                                    // stops here. Rows with state 2 are still dispatched by
                                    // ExecuteAllJobs but end at this check.
                                    if (tjob.NlDone != 0 || !tjob.NlDone.HasValue)
                                        return; // job has been done, failed or state unkwnown

                                    // A null component GUID, or a component that does not
                                    // implement the handler interface, throws here, and the
                                    // exception is logged at 164.
                                    IWSScheduledJobHanler selectedService = (IWSScheduledJobHanler)WSComponentRegistryExtensions.CreateComponent(ComponentRegistryStorage.Instance, tjob.UuComponent.Value);
                                    // The handler receives the row as ExecuteAllJobs dispatched
                                    // it, not the reread tjob.
                                    trans.Job = job;

                                    // execute
                                    selectedService.ExecuteJob(trans);

                                    // unset
                                    tjob.TsLastRun = ctx.BusinessTime;
                                    // A job without a cron schedule is one-shot: it is marked done
                                    // (1), and ExecuteAllJobs skips it from then on.
                                    if (tjob.SvCronScheduleEmpty)
                                    {
                                        tjob.NlDone = 1;
                                        tjob.LvRunOnlyOnce = true;
                                    }
                                    else
                                    {
                                        // reschedule next job by cron schenduler
                                        try
                                        {
                                            // Uses the same throwaway-trigger lookup as CreateJob,
                                            // with the dispatched row's expression; because the
                                            // trigger starts now, the stored time is the next fire
                                            // after the current moment.
                                            ICronTrigger trigger = (ICronTrigger)TriggerBuilder.Create().WithIdentity(job.SvJobName, "group1").StartNow().WithCronSchedule(job.SvCronSchedule).Build();
                                            IJobDetail jobProfile = JobBuilder.Create(typeof(EmptyJob)).WithIdentity(job.SvJobName, "group1").Build();
                                            IScheduler scheduler = new StdSchedulerFactory().GetScheduler().GetAwaiter().GetResult();
                                            tjob.TsRunAt = scheduler.ScheduleJob(jobProfile, trigger).GetAwaiter().GetResult().UtcDateTime;
                                            scheduler.DeleteJob(jobProfile.Key).GetAwaiter().GetResult();
                                        }
                                        catch (Exception)
                                        {
                                            tjob.NlDone = 2; // CRON expression is not valid.
                                        }
                                        tjob.LvRunOnlyOnce = false;
                                    }

                                    db.SpInsertUpdateScheduledJobSST(tjob);
                                }
                            }
                        }

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.LogException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner try, such as opening or disposing the
                // envelope, and traces them with the correlation id captured at 108, which is null
                // if the failure came before that line.
                Tracer.WriteError(TimerTraceSources.FaultTraceSource, string.Format("CallId = '{0}' {1}", callId, ex.ToString()));
            }
        }

        /// <summary>
        /// Signature used with BeginInvoke in ExecuteAllJobs, so each due job runs on a thread-pool
        /// thread.
        /// </summary>
        public delegate void ExecuteScheduledJobDelegate(TScheduledJobSST job);
        /// <summary>
        /// Maps job id to row; each pass replaces its contents completely, and it is touched only
        /// under loaderlock.
        /// </summary>
        private Dictionary<long, TScheduledJobSST> _scheduledJobs = new Dictionary<long, TScheduledJobSST>();
        internal object loaderlock = new object();

        /// <summary>
        /// The delegate is passed as the async state at 220, so it can be cast back here and
        /// EndInvoke called to complete the call; ExecuteScheduledJob catches its own exceptions.
        /// </summary>
        public void Callback(IAsyncResult ar) 
        {     
            ExecuteScheduledJobDelegate caller = (ExecuteScheduledJobDelegate)ar.AsyncState;
            caller.EndInvoke(ar);
        } 

        /// <summary>
        /// Loads the candidate rows in one transaction and dispatches the due ones after that
        /// transaction. RunTime is set first, and the same value serves as the due cut-off at 216.
        /// </summary>
        protected void ExecuteAllJobs()
        {
            string callId = null;
            try
            {
                using (JobTransactionEnvelope trans = new JobTransactionEnvelope("ExecuteAllJobs", false))
                {
                    callId = CorrelationManager.ActualOperationId;
                    IWSTransactionContext ctx = WSTransactionContext.GetTransactionContext();

                    RunTime = ctx.BusinessTime;
                    WeltetraWSFrameworkNGDataContext db = ctx.GetDataContext<WeltetraWSFrameworkNGDataContext>();
                    // Fetches the rows the stored procedure returns for the current business time;
                    // the due check below filters them further.
                    SpGetScheduledJobSSTResponse response = db.SpGetScheduledJobSST(null, ctx.BusinessTime);
                    // A timer tick and a cluster notification may run passes at once; the shared
                    // list is cleared, filled and read only under the lock.
                    lock (loaderlock)
                    {
                        _scheduledJobs.Clear();
                        foreach (TScheduledJobSST availJob in response.tScheduledJob)
                        {
                            // A row without an id, or with a duplicate id, throws here before
                            // Commit, and the pass ends with the trace at 231.
                            _scheduledJobs.Add(availJob.NjJobId.Value, availJob);
                        }
                    }
                    trans.Commit();
                }

                try
                {
                    lock (loaderlock)
                    {
                        foreach (TScheduledJobSST availJob in _scheduledJobs.Values)
                        {
                            // Example: with RunTime at 10:00, a row due at 09:59 with NlDone 0 or
                            // 2 is dispatched, a row due at 10:00 waits for a later pass, and any
                            // row with NlDone 1 is skipped. A row with no run time compares false
                            // and is skipped.
                            if (availJob.TsRunAt < RunTime && (availJob.NlDone != 1))
                            {
                                ExecuteScheduledJobDelegate worker = new ExecuteScheduledJobDelegate(this.ExecuteScheduledJob);
                                AsyncCallback cb = new AsyncCallback(this.Callback);
                                // BeginInvoke returns at once, so the lock covers only the
                                // dispatch; each worker relies on its own cluster lock.
                                worker.BeginInvoke(availJob, cb, worker);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                Tracer.WriteError(TimerTraceSources.FaultTraceSource, string.Format("CallId = '{0}' {1}", callId, ex.ToString()));
            }
        }

        /// <summary>
        /// The timer is stopped for the pass and restarted in finally, so ticks of this timer do
        /// not overlap and a failing pass does not stop later ones.
        /// </summary>
        protected void TimerAllJobs(object sender, ElapsedEventArgs e)
        {        
            try
            {
                _timer.Stop();
                // RunTime holds the last pass's business time and is compared with local machine
                // time; a pass runs whenever that time is earlier than now.
                if (RunTime < DateTime.Now)
                {
                    ExecuteAllJobs();
                }
            }
            finally 
            {
                _timer.Start();
            }
        }

        #region IService Members

        /// <summary>
        /// The period setting is read in seconds and defaults to 60 when it is unset or empty.
        /// Example: "30" gives a 30000 ms interval. A value that fails to parse becomes 0 through
        /// TryParse, so, like zero or a negative value, it starts neither the timer nor the cluster
        /// subscription.
        /// </summary>
        public void StartService()
        {
            string strStartTimer = WSApplicationSettings.GetSetting(ApplicationSettingsEnum.ApplicationSettingTimerPeriod);
            double dblStartTimer = 60;
            if(!string.IsNullOrEmpty(strStartTimer))
                double.TryParse(strStartTimer, out dblStartTimer);

            if (dblStartTimer > 0)
            {
                dblStartTimer *= 1000;
                _timer = new Timer();
                _timer.Interval = dblStartTimer;
                _timer.Elapsed += new ElapsedEventHandler(this.TimerAllJobs);
                _timer.Start();

                var synService = ComponentRegistryStorage.Instance.GetService<IWSClusterSyncService>();
                // Registered under the same key that OnSyncPointChange checks.
                synService.SubscribeRecipient(typeof(ScheduledJobService).FullName, this);
            }
        }

        public void StopService()
        {
            // No timer was started when the period was zero, negative or did not parse.
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Serializes by the runtime type of dataIn, so a derived object keeps its own members; a
        /// null dataIn throws at GetType.
        /// </summary>
        public static string SerializeJobInfo<T>(T dataIn)
        {
            XmlSerializer serializer = new XmlSerializer(dataIn.GetType());
            string ret = string.Empty;

            using (MemoryStream mem = new MemoryStream())
            {
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Encoding = Encoding.UTF8;
                using (XmlWriter writer = XmlWriter.Create(mem, setting))
                {
                    serializer.Serialize(writer, dataIn);
                    mem.Position = 0;
                    StreamReader read = new StreamReader(mem);
                    ret = read.ReadToEnd();
                }
            }

            return ret;
        }

        // Puts every element of the data in no namespace; attributes are copied as they are.
        private const string StripNamespacesXslt =
            "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
            "<xsl:template match=\"*\"><xsl:element name=\"{local-name()}\"><xsl:copy-of select=\"@*\"/><xsl:apply-templates/></xsl:element></xsl:template>" +
            "</xsl:stylesheet>";

        /// <summary>
        /// Reverses SerializeJobInfo while accepting namespaced input: the text is first run
        /// through the XSLT above and then deserialized as T. Example: &lt;a:Info
        /// xmlns:a="urn:x"&gt;&lt;a:Id&gt;5&lt;/a:Id&gt;&lt;/a:Info&gt; becomes
        /// &lt;Info&gt;&lt;Id&gt;5&lt;/Id&gt;&lt;/Info&gt;, because namespace declarations are not
        /// attributes and so are not copied. External resolution is switched off on both readers.
        /// </summary>
        public static T DeserializeJobinfo<T>(string data)
        {
            XslCompiledTransform xslStrip = new XslCompiledTransform();
            StringReader xslin = new StringReader(StripNamespacesXslt);
            XmlTextReader xslreader = new XmlTextReader(xslin);
            xslreader.XmlResolver = null;
            xslStrip.Load(xslreader);
            XmlTextReader xmlreader = new XmlTextReader(new StringReader(data));
            xmlreader.XmlResolver = null;

            using (MemoryStream mem = new MemoryStream())
            {
                XmlTextWriter xslout = new XmlTextWriter(mem, Encoding.UTF8);
                xslStrip.Transform(xmlreader, xslout);
                // The transform leaves the stream at its end; rewinding lets the serializer read
                // the result from the start.
                mem.Seek(0, SeekOrigin.Begin);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                XmlReader reader = new XmlTextReader(mem);
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
