using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Xml;
using Components.Weltetra.WSFramework.NG.DataClasses;
using Components.Weltetra.WSFramework.NG.DataInterfaces.StandardObjectTypes;
using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Service;
using Weltetra.WSFramework.Svc.WcfClient;
using Weltetra.WSFramework.Transaction;
using Xunit;

namespace Backend.Tests
{
  /// <summary>Handler of the tests' async jobs: the caller's part, run by Weltetra.WSFramework.Implementation's JobService.</summary>
  [Component(Guid)]
  public class TestAsyncJobHandler : IWSJobHandler
  {
    public const string Guid = "5d0f6c2e-3b7a-4e51-9a8c-1f2e3d4c5b6a";
    public static readonly ConcurrentQueue<string> Done = new ConcurrentQueue<string>();

    public void ExecuteJob(TimerTransactionEnvelope envelope)
    {
      Done.Enqueue(envelope.Job.SvUserData);
    }
  }

  /// <summary>Handler of the tests' scheduled jobs, run by Weltetra.WSFramework.Implementation's ScheduledJobService.</summary>
  [Component(Guid)]
  public class TestScheduledJobHandler : IWSScheduledJobHanler
  {
    public const string Guid = "8a4b2c1d-6e5f-4a3b-8c7d-2e1f0a9b8c7d";
    public static readonly ConcurrentQueue<long> Runs = new ConcurrentQueue<long>();

    public void ExecuteJob(JobTransactionEnvelope envelope)
    {
      Runs.Enqueue(envelope.Job.NjJobId.Value);
    }
  }

  public class TestSyncSubscriber : IWSClusterSyncNotify
  {
    public readonly ConcurrentQueue<string> Changed = new ConcurrentQueue<string>();

    public void OnSyncPointChange(IList<string> changedSyncPointList)
    {
      foreach (string name in changedSyncPointList)
        Changed.Enqueue(name);
    }
  }

  [ServiceContract]
  public interface ITestFailing
  {
    [OperationContract]
    string Fail(string text);
  }

  public class TestFailingService : ITestFailing
  {
    public string Fail(string text) { throw new InvalidOperationException("failed: " + text); }
  }

  /// <summary>
  /// The framework as a host starts it: Weltetra.WSFramework's, Components.Weltetra.WSFramework.NG.DataClasses's and Weltetra.WSFramework.Implementation's components in a registry, whose
  /// services (jobs, scheduled jobs, cluster sync, enum cache, LOBs, mail, security) start as Weltetra.WSFramework.Implementation
  /// is registered; they reach MariaDB through App.config's connection string. The timer services
  /// stop at the end.
  /// </summary>
  public class WSFrameworkDatabaseFixture : IDisposable
  {
    public readonly IComponentRegistry Registry;

    public WSFrameworkDatabaseFixture()
    {
      var registry = new ComponentRegistry();
      ComponentRegistryStorage.Instance = registry;
      registry.RegisterComponents(new AssemblyComponentLoader(typeof(MetaInfoCacheService).Assembly));
      registry.RegisterComponents(new AssemblyComponentLoader(typeof(WeltetraWSFrameworkNGDataContext).Assembly));
      registry.RegisterComponents(new TypeComponentLoader(typeof(TestAsyncJobHandler)));
      registry.RegisterComponents(new TypeComponentLoader(typeof(TestScheduledJobHandler)));
      // Weltetra.WSFramework.Implementation's REST pieces (Weltetra.WSFramework.Svc.Rest.*) belong to a web host and stay out.
      registry.BeforeRegisterComponentEvent += (r, info) => !info.TypeFullName.StartsWith("Weltetra.WSFramework.Svc.Rest.");
      registry.RegisterComponents(new AssemblyComponentLoader(typeof(JobService).Assembly));
      Registry = registry;
    }

    public void Dispose()
    {
      ((IService)Registry.GetService<IWSJobService>()).StopService();
      ((IService)Registry.GetService<IWSScheduledJobService>()).StopService();
    }
  }

  [Collection(WSFrameworkRegistryCollection.Name)]
  public class WSFrameworkDatabaseTests : IClassFixture<WSFrameworkDatabaseFixture>
  {
    private static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);
    private readonly IComponentRegistry mRegistry;

    public WSFrameworkDatabaseTests(WSFrameworkDatabaseFixture fixture)
    {
      mRegistry = fixture.Registry;
      ComponentRegistryStorage.Instance = mRegistry;
    }

    private static WeltetraWSFrameworkNGDataContext DataContext
    {
      get { return WSTransactionContext.GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>(); }
    }

    private static bool WaitUntil(Func<bool> condition)
    {
      DateTime end = DateTime.UtcNow + Patience;
      while (!condition())
      {
        if (DateTime.UtcNow > end)
          return false;
        Thread.Sleep(200);
      }
      return true;
    }

    /// <summary>
    /// Runs work on a thread of its own and returns its result or throws its exception. The tests
    /// run their calls so: Mono's WCF client leaves a completed, undisposed TransactionScope as the
    /// ambient transaction of the thread that opened a channel (another test's), and a transaction
    /// scope rolled back later on that thread fails ("The current TransactionScope is already
    /// complete").
    /// </summary>
    private static T OnOwnThread<T>(Func<T> work)
    {
      T result = default(T);
      Exception error = null;
      var thread = new Thread(() => { try { result = work(); } catch (Exception ex) { error = ex; } });
      thread.Start();
      thread.Join();
      if (error != null)
        ExceptionDispatchInfo.Capture(error).Throw();
      return result;
    }

    private static void OnOwnThread(Action work)
    {
      OnOwnThread(() => { work(); return true; });
    }

    [Fact]
    public void EnvelopeCommitsItsWorkAndTicketOrRollsBoth()
    {
      OnOwnThread(() =>
      {
        IWSLobDriver lobs = mRegistry.GetService<IWSLobDriver>();
        string kept, dropped, committedTicket, rolledBackTicket;
        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.Commit", true))
        {
          kept = lobs.CreateClobFromString("kept", "text/plain", "SST", "TEST").BlobId;
          committedTicket = WSTransactionContext.GetTransactionContext().TransactionTicket;
          envelope.Commit();
        }
        using (new TimerTransactionEnvelope("Backend.Tests.Rollback", true))
        {
          dropped = lobs.CreateClobFromString("dropped", "text/plain", "SST", "TEST").BlobId;
          rolledBackTicket = WSTransactionContext.GetTransactionContext().TransactionTicket;
        }

        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.Check", false))
        {
          // SST.C_TID_STATE: 3 committed, 4 rolled back.
          Assert.Equal(3, DataContext.StGetTicketInfoSST(committedTicket).ticketInfoList.Single().NlTidStateId);
          Assert.Equal(4, DataContext.StGetTicketInfoSST(rolledBackTicket).ticketInfoList.Single().NlTidStateId);
          Assert.Equal("kept", lobs.GetStringFromClob(kept));
          var missing = Assert.Throws<WSInfrastructureException>(() => lobs.CheckBlob(dropped));
          Assert.Contains("1020", missing.InnerException.Message);
          envelope.Commit();
        }
      });
    }

    [Fact]
    public void AsyncJobIsStoredAndRunByItsHandler()
    {
      OnOwnThread(() =>
      {
        string data = "job " + Guid.NewGuid();
        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.CreateJob", false))
        {
          mRegistry.GetService<IWSJobService>().CreateJob("Backend.Tests.Job", null, new Guid(TestAsyncJobHandler.Guid), data);
          envelope.Commit();
        }

        Assert.True(WaitUntil(() => TestAsyncJobHandler.Done.Contains(data)), "the job did not run");
        // The run deletes the job with the handler's work.
        Assert.True(WaitUntil(() =>
        {
          using (var envelope = new TimerTransactionEnvelope("Backend.Tests.JobGone", false))
          {
            envelope.Commit();
            return DataContext.SpGetAsyncJobSST(null, null, null).tAsyncJob.All(j => j.SvUserData != data);
          }
        }), "the job stayed queued");
      });
    }

    [Fact]
    public void ScheduledJobIsStoredWithItsCronExpressionAndRunWhenDue()
    {
      OnOwnThread(() =>
      {
        const string cron = "0/2 * * * * ?";
        IWSScheduledJob job = mRegistry.GetService<IWSScheduledJobService>().CreateJob(
          "Backend.Tests.Scheduled." + Guid.NewGuid(), new Guid(TestScheduledJobHandler.Guid), null, cron,
          ScheduledJobService.SerializeJobInfo(new TestItemResponse { Id = 3, Name = "nightly" }), false);
        long id = job.NjJobId.Value;
        try
        {
          using (var envelope = new TimerTransactionEnvelope("Backend.Tests.ReadScheduled", false))
          {
            TScheduledJobSST stored = DataContext.SpGetScheduledJobSST(id, null).tScheduledJob.Single();
            Assert.Equal(cron, stored.SvCronSchedule);
            Assert.Equal(0, stored.NlDone);
            Assert.Equal("nightly", ScheduledJobService.DeserializeJobinfo<TestItemResponse>(stored.UvUserDataIn).Name);
            // The service may have run it already and set the next time.
            Assert.True(stored.TsRunAt >= job.TsRunAt);
            envelope.Commit();
          }

          Assert.True(WaitUntil(() => TestScheduledJobHandler.Runs.Contains(id)), "the job did not run");
          // After the run the job waits for the cron expression's next time.
          Assert.True(WaitUntil(() =>
          {
            using (var envelope = new TimerTransactionEnvelope("Backend.Tests.Rescheduled", false))
            {
              envelope.Commit();
              TScheduledJobSST run = DataContext.SpGetScheduledJobSST(id, null).tScheduledJob.Single();
              return run.TsLastRun != null && run.TsRunAt > job.TsRunAt && run.NlDone == 0;
            }
          }), "the job was not rescheduled");
        }
        finally
        {
          using (var envelope = new TimerTransactionEnvelope("Backend.Tests.StopScheduled", false))
          {
            long? jobId = id;
            DataContext.SpInsertUpdateScheduledJobSST(ref jobId, null, null, null, null, null, null, null, 1);
            envelope.Commit();
          }
        }
      });
      // A service whose timer never started (period zero or not a number) stops all the same.
      new ScheduledJobService().StopService();
    }

    private static ClusterLockEnum TryLock(string resource)
    {
      using (var envelope = new TimerTransactionEnvelope("Backend.Tests.TryLock", false))
      using (var attempt = new ClusterLock(resource, ClusterLockModeEnum.Exclusive, 0))
      {
        envelope.Commit();
        return attempt.LockResult;
      }
    }

    [Fact]
    public void ClusterLockIsGrantedRefusedToASecondHolderAndReleased()
    {
      OnOwnThread(() =>
      {
        string resource = "Backend.Tests.Lock." + Guid.NewGuid();
        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.LockHolder", false))
        {
          using (var held = new ClusterLock(resource, ClusterLockModeEnum.Exclusive, 0))
          {
            Assert.Equal(ClusterLockEnum.Granted, held.LockResult);
            Assert.Equal(ClusterLockEnum.Timeout, OnOwnThread(() => TryLock(resource)));
          }
          Assert.Equal(ClusterLockEnum.Granted, OnOwnThread(() => TryLock(resource)));
          envelope.Commit();
        }
      });
    }

    [Fact]
    public void SynchPointRaisedInOneCallIsSeenBySubscriberAtTheNextCall()
    {
      OnOwnThread(() =>
      {
        string name = "Backend.Tests.Sync." + Guid.NewGuid();
        var subscriber = new TestSyncSubscriber();
        IWSClusterSyncService sync = mRegistry.GetService<IWSClusterSyncService>();
        sync.SubscribeRecipient(name, subscriber);
        try
        {
          using (var envelope = new TimerTransactionEnvelope("Backend.Tests.RaiseSync", false))
          {
            sync.SetSyncPoint(name, WSClusterSyncNotifyOptions.OnlyThisServer);
            envelope.Commit();
          }
          Assert.Empty(subscriber.Changed);

          // Every service call starts with the transaction service's Init (SST.SP_INIT), which
          // brings the synch points changed since the last one.
          using (var envelope = new TimerTransactionEnvelope("Backend.Tests.NextCall", false))
          {
            WSTransactionContext.GetTransactionContextInternal().TransactionService.Init(null);
            envelope.Commit();
          }
          Assert.Equal(new[] { name }, subscriber.Changed.ToArray());
        }
        finally
        {
          sync.UnsubscribeRecipient(subscriber);
        }
      });

      // The owner's prefix names who is told: # its server only, ! all but its server, $ all but
      // its process. Owners are "machine_pid".
      var cluster = new WelteTra.WSFramework.Service.ClusterSyncService();
      var told = new TestSyncSubscriber();
      string thisProcess = Environment.MachineName + "_" + System.Diagnostics.Process.GetCurrentProcess().Id;
      string otherProcess = Environment.MachineName + "_0", otherServer = "Backend-Tests-Other-Host_1";
      string[] owners = { "#" + otherProcess, "#" + otherServer, "!" + otherProcess, "!" + otherServer, "$" + thisProcess, "$" + otherProcess };
      foreach (string owner in owners)
        cluster.SubscribeRecipient(owner, told);
      cluster.UpdateSynchPoints(owners.Select((owner, i) => (IWSSynchPoint)new TSynchPointSST { SvName = owner, SvOwner = owner, NjCounter = i + 1 }).ToList());
      Assert.Equal(new[] { "!" + otherServer, "#" + otherProcess, "$" + otherProcess }, told.Changed.OrderBy(n => n, StringComparer.Ordinal));
    }

    [Fact]
    public void EnumCacheLoadsCachedCodeListFromDatabase()
    {
      OnOwnThread(() =>
      {
        IWSEnumCacheService cache = mRegistry.GetService<IWSEnumCacheService>();
        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.EnumCache", false))
        {
          IList<IWSEnumCacheEntity> states = cache.GetAllData(typeof(CTidStateSST));
          Assert.Equal(new[] { "REGISTERED", "USED", "COMMITTED", "ROLLED_BACK" }, states.Cast<CTidStateSST>().Select(s => s.ImplAlias));
          var committed = (CTidStateSST)cache.GetDataByPk("3", WSEnumSearchMode.Current, typeof(CTidStateSST), true);
          Assert.Equal("COMMITTED", committed.SvExternalCode);
          var byPattern = cache.GetDataByPattern(WSEnumSearchMode.Current, typeof(CTidStateSST), new CTidStateSST { ImplAlias = "ROLLED_BACK" });
          Assert.Equal("4", Assert.Single(byPattern).Pk);
          var externalCode = CommonEntityBase.GetPropertyFromPropertyInterface(typeof(IDBNGEnumPropertyInterface.ISvExternalCode));
          Assert.Equal("3", cache.GetDataByColumn(externalCode, "COMMITTED", WSEnumSearchMode.CurrentByXXX, typeof(CTidStateSST), true).Pk);
          Assert.Equal(3, EnumHelper.GetEnumByExternalCode<CTidStateSST>("COMMITTED").NlTidStateId);
          Assert.Equal("C_TID_STATE", EnumHelper.GetTableFromType(typeof(SST.ECTidState), true).SvName);
          envelope.Commit();
        }
      });
    }

    private static void AssertStoredAsBlob(IWSLobTransmissionService transmission, string fileId, byte[] content)
    {
      WSBlobInfo blob = transmission.CreateBlobFromFile(fileId, "SST", "TEST");
      transmission.CheckBlob(blob.BlobId);

      string downloaded = transmission.DownloadFile(blob.BlobId);
      try
      {
        Assert.Equal(content, File.ReadAllBytes(downloaded));
      }
      finally
      {
        File.Delete(downloaded);
      }
    }

    [Fact]
    public void FileUploadedIsStoredAsBlobAndReadBack()
    {
      OnOwnThread(() =>
      {
        IWSLobTransmissionService transmission = mRegistry.GetService<IWSLobTransmissionService>();
        byte[] content = Encoding.UTF8.GetBytes("uploaded file\n" + Guid.NewGuid());
        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.Upload", false))
        {
          string fileId = transmission.UploadFile(new MemoryStream(content), "upload.txt", "text/plain", content.Length);
          AssertStoredAsBlob(transmission, "new:" + fileId, content);
          envelope.Commit();
        }
      });
    }

    [Fact]
    public void FileMovedIsStoredAsBlobAndReadBack()
    {
      OnOwnThread(() =>
      {
        IWSLobTransmissionService transmission = mRegistry.GetService<IWSLobTransmissionService>();
        byte[] content = Encoding.UTF8.GetBytes("moved file\n" + Guid.NewGuid());
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        File.WriteAllBytes(file, content);
        using (var envelope = new TimerTransactionEnvelope("Backend.Tests.Move", false))
        {
          AssertStoredAsBlob(transmission, transmission.MoveFile(file, "moved.txt", "text/plain", content.Length), content);
          envelope.Commit();
        }
      });
    }

    [Fact]
    public void ServiceWithCommonBehaviorOpensAndAnswersAFailureWithTheFrameworksFault()
    {
      var host = new ServiceHost(typeof(TestFailingService), new Uri("http://127.0.0.1:8808/"));
      host.AddServiceEndpoint(typeof(ITestFailing), new BasicHttpBinding(), "TestFailing.svc");
      // Mono applies no contract behavior attribute by itself.
      host.Description.Endpoints[0].Contract.Behaviors.Add(new WsCommonServiceBehaviorAttribute { EnableOpAuthorization = false });
      host.Open();
      try
      {
        // The reply is read as a message: Mono's typed client takes any fault detail for WCF's own.
        var factory = new BasicHttpBinding().BuildChannelFactory<IRequestChannel>();
        factory.Open();
        IRequestChannel channel = factory.CreateChannel(new EndpointAddress("http://127.0.0.1:8808/TestFailing.svc"));
        channel.Open();
        Message reply = channel.Request(Message.CreateMessage(MessageVersion.Soap11, "http://tempuri.org/ITestFailing/Fail",
          XmlReader.Create(new StringReader("<Fail xmlns='http://tempuri.org/'><text>x</text></Fail>"))));
        Assert.True(reply.IsFault);
        MessageFault fault = MessageFault.CreateFault(reply, int.MaxValue);
        // WSServiceFaultProvider's code and detail; WCF's own fault would be an internal service fault.
        Assert.Equal("Server", fault.Code.Name);
        Assert.Equal("WSFrameworkFault", fault.GetReaderAtDetailContents().LocalName);
      }
      finally
      {
        host.Close();
      }
    }

    [Fact]
    public void ClientCallIsArchivedWithItsRequestAndReply()
    {
      var host = new ServiceHost(typeof(TestPingService), new Uri("http://127.0.0.1:8760/"));
      host.AddServiceEndpoint(typeof(ITestPing), new BasicHttpBinding(), "TestPing.svc");
      host.Open();
      try
      {
        OnOwnThread(() =>
        {
          string callId;
          using (var envelope = new TimerTransactionEnvelope("Backend.Tests.LoggedCall", false))
          {
            var client = new TestPingClientBase("TestPing");
            client.Endpoint.Behaviors.Add(new WcfClientCallLoggingBehavior());
            Assert.Equal("pong:logged", client.Ping("logged"));
            callId = WSTransactionContext.GetTransactionContext().CallId;
            envelope.Commit();
          }

          var rows = new List<string>();
          using (var ctx = new WeltetraWSFrameworkNGDataContext())
          {
            DbDataReader reader;
            var parameters = new[] { new WSParameterInfo { Name = "SV_CALLID", Value = callId + "(C%", PropertyType = typeof(string), Direction = System.Data.ParameterDirection.Input } };
            using (ctx.DbDriver.ExecuteStatementReader(ctx.Connection, "SELECT NL_TYPE, BL_MESSAGE_BODY FROM SST.T_ARCHIVE_LOG WHERE SV_CALLID LIKE @SV_CALLID ORDER BY NJ_ARCHIVE_LOG_ID", parameters, out reader))
            using (reader)
            {
              while (reader.Read())
                rows.Add(reader.GetInt32(0) + ":" + Encoding.UTF8.GetString((byte[])reader[1]));
            }
          }
          Assert.Equal(2, rows.Count);
          Assert.StartsWith((int)WSLogOperationTypeEnum.In + ":", rows[0]);
          Assert.Contains("logged", rows[0]);
          Assert.StartsWith((int)WSLogOperationTypeEnum.Out + ":", rows[1]);
          Assert.Contains("pong:logged", rows[1]);
        });
      }
      finally
      {
        host.Close();
      }
    }

    [Fact]
    public void MailIsRefusedAtMailBeeLicenceCheck()
    {
      IWSMailService mail = mRegistry.GetService<IWSMailService>();
      IWSMailMessage message = mail.CreateMail();
      message.From = "framework@127.0.0.1";
      message.To = new List<string> { "user@127.0.0.1" };
      message.Subject = "Test";
      message.BodyPlainText = "Hello";

      Assert.Throws<MailBee.MailBeeLicenseException>(() => mail.Send(message));
    }
  }
}

namespace Backend.Tests.SST
{
  /// <summary>An enum type whose namespace and name EnumHelper turns into the table SST.C_TID_STATE.</summary>
  public enum ECTidState { }
}
