using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using ActivitySvc;
using Weltetra.TaldeRa.UserActivity.App;
using Weltetra.TaldeRa.UserActivity.App.Interfaces;
using Weltetra.TaldeRa.UserActivity.App.Properties;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using Xunit;

namespace Backend.Tests
{
  // The service addresses are in App.config: the stand-in servers on 127.0.0.1:8792, VsActivityWatcherService on 8793.
  public class UserActivityTests
  {
    // One dispatcher thread for all tests, never shut down: under Mono a shut-down dispatcher ends every later Dispatcher.Run.
    private static readonly Dispatcher mDispatcher = StartDispatcher();

    static UserActivityTests()
    {
      // Read when the cache and the recommendation loop are created; set in memory only, never saved.
      Settings.Default.CommitInterval = TimeSpan.FromMilliseconds(200);
      Settings.Default.MinimumTimeBetweenRecommendations = TimeSpan.FromMilliseconds(200);
      Settings.Default.UserAnonymousName = "backend-tests-user";
      // Mono finds the contract named in App.config by Type.GetType and, failing that, by scanning the types
      // of every loaded assembly, which throws on one holding WPF types (Weltetra.TaldeRa.UserActivity.App, Weltetra.TaldeRa.Core); this names the assemblies.
      var contractAssemblies = new[] { typeof(IActivitySvc).Assembly, typeof(IVsActivityWatcherService).Assembly };
      AppDomain.CurrentDomain.TypeResolve += (sender, e) => contractAssemblies.FirstOrDefault(a => a.GetType(e.Name) != null);
    }

    /// <summary>
    /// A watcher that adds one state to every activity it sees finish.
    /// </summary>
    private class HwStateWatcher : IActivityWatcher
    {
      public void Start(ActivityComposer activityComposer, SystemInputListener systemInputListener) { }
      public void Stop() { }
      public void Dispose() { }
      public StateDto OnActivityFinishing() { return new HwUsageDto { PeakCpuUsage = 42 }; }
    }

    private static Dispatcher StartDispatcher()
    {
      Dispatcher dispatcher = null;
      var ready = new ManualResetEvent(false);
      new Thread(() => { dispatcher = Dispatcher.CurrentDispatcher; ready.Set(); Dispatcher.Run(); }) { IsBackground = true }.Start();
      ready.WaitOne();
      return dispatcher;
    }

    // Runs func on the dispatcher's thread after what is queued there; Mono's Dispatcher.Invoke is not implemented.
    private static T OnDispatcher<T>(Func<T> func)
    {
      T result = default(T);
      var done = new ManualResetEvent(false);
      mDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => { result = func(); done.Set(); }));
      Assert.True(done.WaitOne(10000));
      return result;
    }

    private static bool WaitFor(Func<bool> condition)
    {
      for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
      return condition();
    }

    [Fact]
    public void ComposedActivityIsCachedUploadedAndDeletedLocally()
    {
      var server = new ActivityWcfSvc();
      var host = ActivityWcfSvc.CreateHost(server, new Uri("http://127.0.0.1:8792/"));
      host.Open();
      try
      {
        var composer = new ActivityComposer(new IActivityWatcher[] { new HwStateWatcher() }, mDispatcher);
        Guid id = OnDispatcher(() => ActivityCache.Instance.CurrentActivity.ActivityId);
        composer.BeginAddEvent(new IdeCodeOperationDto { Code = "var x = 1;", OperationType = IdeCodeOperationTypeEnum.PasteFromWeb, Time = DateTime.UtcNow });
        composer.BeginAddEvent(new TimeHasComeDto { IsMilestone = true, Time = DateTime.UtcNow });
        Assert.True(WaitFor(() => ActivityCache.Instance.GetActivitiesInCache().Any(a => a.ActivityId == id)));

        ActivityCache.Instance.StartPeriodicCommit();
        Assert.True(WaitFor(() => server.GetActivity(id) != null && ActivityCache.Instance.GetActivitiesInCache().All(a => a.ActivityId != id)));

        var uploaded = server.GetActivity(id);
        // The milestone (a timer tick) closes the activity without being stored in it.
        Assert.Contains(uploaded.Events.OfType<IdeCodeOperationDto>(), e => e.Code == "var x = 1;");
        Assert.DoesNotContain(uploaded.Events, e => e is TimeHasComeDto);
        Assert.Equal(42, Assert.IsType<HwUsageDto>(Assert.Single(uploaded.States)).PeakCpuUsage);
        Assert.Equal("backend-tests-user", uploaded.User);
      }
      finally
      {
        ActivityCache.Instance.StopPeriodicCommit();
        host.Close();
      }
    }

    [Fact]
    public void IdeCodeOperationSentOverWcfReachesComposerCutToCodeLength()
    {
      Settings.Default.IncludeCodeInEvents = true;
      Settings.Default.CodeInEventsLength = 10;
      var watcher = new VsActivityWatcher();
      watcher.Start(new ActivityComposer(new IActivityWatcher[] { watcher }, mDispatcher), new SystemInputListener());
      try
      {
        var factory = new ChannelFactory<IVsActivityWatcherService>(new BasicHttpBinding(), "http://127.0.0.1:8793/VsActivityWatcherService.svc");
        factory.Endpoint.Behaviors.Add(new Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior());
        string code = Guid.NewGuid().ToString("N");
        factory.CreateChannel().NotifyIdeCodeOperation(new IdeCodeOperationDto { Code = "  " + code + "\n", OperationType = IdeCodeOperationTypeEnum.PasteFromWeb, StartRowIndex = 7 });
        factory.Close();

        IdeCodeOperationDto received = null;
        Assert.True(WaitFor(() => (received = OnDispatcher(() => ActivityCache.Instance.CurrentActivity.Events.OfType<IdeCodeOperationDto>().FirstOrDefault(e => e.StartRowIndex == 7))) != null));
        Assert.Equal(code.Substring(0, 10), received.Code);
      }
      finally
      {
        watcher.Stop();
      }
    }

    [Fact]
    public void EditorEventIsPostedAsJsonToTheRouteOfItsKind()
    {
      var listener = new System.Net.HttpListener();
      listener.Prefixes.Add("http://localhost:8795/ide/");
      listener.Start();
      try
      {
        VsActivityWatcherServiceProxy.Init(8795);
        VsActivityWatcherServiceProxy.SendCodeElementEvent(new IdeCodeElementEventRequest { ElementFullName = "Backend.Tests.Sample" }, IdeCodeElementEventType.EditStart);
        var received = listener.GetContextAsync();
        Assert.True(received.Wait(TimeSpan.FromSeconds(30)));
        Assert.Equal("/ide/codeelement/editstart", received.Result.Request.Url.AbsolutePath);
        Assert.Contains("Backend.Tests.Sample", new StreamReader(received.Result.Request.InputStream).ReadToEnd());
        received.Result.Response.Close();
      }
      finally
      {
        listener.Stop();
      }
    }

    [Fact]
    public void RecommendationBasePerformsAnEnabledActionOfTheTypeTheServerReturns()
    {
      var host = RecommendationWcfSvc.CreateHost(new RecommendationWcfSvc(), new Uri("http://127.0.0.1:8792/"));
      host.Open();
      try
      {
        // Only remindRest has an action; its music folder does not exist, so the action plays nothing.
        Settings.Default.RecommendationPreferences = "makeHappy:;remindRest:PlayMusicAction;remindWork:;";
        Settings.Default.MusicDirectory = "remindRest:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + ";";
        Assert.Equal("remindRest", RecommendationSvcClient.Default.SendEmotion("Exhaustion"));

        RecommendationBase.Default.Start();

        // RecommendationBase keeps what it performed in private fields only.
        Func<string, string> last = name => (string)typeof(RecommendationBase).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RecommendationBase.Default);
        Assert.True(WaitFor(() => last("lastRecommendedAction") != null));
        Assert.Equal("PlayMusicAction", last("lastRecommendedAction"));
        Assert.Equal("remindRest", last("lastRecommendation"));
      }
      finally
      {
        RecommendationBase.Default.Stop();
        host.Close();
      }
    }
  }
}
