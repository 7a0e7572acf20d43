// Stand-in for the user-activity servers behind IActivitySvc and IRecommendationSvc (Weltetra.TaldeRa.UserActivity.Svc.Interfaces): the
// program that hosts both. Setting (appSettings in ActivitySvc.exe.config): BaseAddress, default
// http://127.0.0.1:8790/. Runs until Enter, end of stdin or Ctrl+C; what it holds is gone then.
namespace ActivitySvc
{
    using System;
    using System.Configuration;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var baseAddress = new Uri(ConfigurationManager.AppSettings["BaseAddress"] ?? "http://127.0.0.1:8790/");

            var activityHost = ActivityWcfSvc.CreateHost(new ActivityWcfSvc(), baseAddress);
            var recommendationHost = RecommendationWcfSvc.CreateHost(new RecommendationWcfSvc(), baseAddress);
            activityHost.Open();
            recommendationHost.Open();
            Console.WriteLine("ActivitySvc serves {0}{1} and {0}{2}; Enter, end of input or Ctrl+C stops it.", baseAddress, ActivityWcfSvc.EndpointName, RecommendationWcfSvc.EndpointName);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { Console.In.ReadLine(); stop.Set(); }) { IsBackground = true }.Start();
            stop.WaitOne();

            recommendationHost.Close();
            activityHost.Close();
        }
    }
}
