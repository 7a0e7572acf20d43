// Stand-in for the tag profile server behind ITagProfileWcfSvc (Weltetra.TaldeRa.Tagging.Admin.Interfaces): the program that hosts
// TagProfileWcfSvc. Settings (appSettings in TagProfileSvc.exe.config): BaseAddress, default
// http://127.0.0.1:8741/, and DataFolder, default Profiles beside the exe. Runs until Enter,
// end of stdin or Ctrl+C.
namespace TagProfileSvc
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var baseAddress = ConfigurationManager.AppSettings["BaseAddress"] ?? "http://127.0.0.1:8741/";
            var dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFolder"] ?? "Profiles");

            var host = TagProfileWcfSvc.CreateHost(dataFolder, new Uri(baseAddress));
            host.Open();
            Console.WriteLine("TagProfileWcfSvc serves '{0}' at {1}{2}; Enter, end of input or Ctrl+C stops it.", dataFolder, baseAddress, TagProfileWcfSvc.EndpointName);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { Console.In.ReadLine(); stop.Set(); }) { IsBackground = true }.Start();
            stop.WaitOne();

            host.Close();
        }
    }
}
