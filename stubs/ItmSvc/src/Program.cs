// Stand-in for the information-tag (ITM) service behind IITMaintenance, written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original server.
using System;
using System.Configuration;
using System.Threading;

namespace ItmSvc
{
    /// <summary>
    /// Hosts <see cref="ItmService"/> at the BaseAddress of the appSettings until Enter, end of input or Ctrl+C.
    /// </summary>
    public static class Program
    {
        public const string DefaultBaseAddress = "http://127.0.0.1:8731/";

        public static void Main(string[] args)
        {
            var baseAddress = ConfigurationManager.AppSettings["BaseAddress"];
            if (string.IsNullOrWhiteSpace(baseAddress))
            {
                baseAddress = DefaultBaseAddress;
            }

            var host = ItmService.CreateHost(new ItmService(), new Uri(baseAddress));
            host.Open();
            Console.WriteLine("ITM service listening at {0}", host.Description.Endpoints[0].Address);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            // Enter or a closed input stops the service.
            var reader = new Thread(() =>
            {
                Console.In.ReadLine();
                stop.Set();
            });
            reader.IsBackground = true;
            reader.Start();

            stop.WaitOne();
            host.Close();
        }
    }
}
