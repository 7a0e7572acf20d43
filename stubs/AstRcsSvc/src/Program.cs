// Stand-in for the AST/RCS code-history server behind IAstRcsWcfSvc (Weltetra.TaldeRa.AstRcs.Svc.Interfaces): the program that hosts
// AstRcsWcfSvc. Settings (appSettings in AstRcsSvc.exe.config): BaseAddress, default
// http://127.0.0.1:8742/; DataFolder, default Changesets beside the exe; DefaultPageSize, default
// 50. Runs until Enter, end of stdin or Ctrl+C.
//
// Data folder layout (read once at start):
//   <DataFolder>/<changesetId>/changeset.xml
//       <Changeset>
//         <Committer>DOMAIN\login</Committer>
//         <TimeStamp>2014-03-10T09:15:00Z</TimeStamp>
//         <Message>comment of the check-in</Message>
//       </Changeset>
//   <DataFolder>/<changesetId>/<Project>/<path>/<file>
//       the whole content of each file added or edited in that changeset; its server item is
//       "$/<Project>/<path>/<file>", its RCS project "$/<Project>", its FileVersionDto.Url
//       "<path>/<file>". A file's version at changeset N is its snapshot in the highest
//       changeset folder <= N. *.cs snapshots are parsed into code entities.
// <changesetId> is a positive integer, used both as the service's changeset id and as the id in
// the RCS (ChangesetIdInRcs). Deletions, branches and binary files are not represented.
namespace AstRcsSvc
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Threading;

    public static class Program
    {
        public static void Main()
        {
            var baseAddress = ConfigurationManager.AppSettings["BaseAddress"] ?? "http://127.0.0.1:8742/";
            var dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFolder"] ?? "Changesets");
            var defaultPageSize = int.Parse(ConfigurationManager.AppSettings["DefaultPageSize"] ?? "50");

            var host = AstRcsWcfSvc.CreateHost(dataFolder, new Uri(baseAddress), defaultPageSize);
            host.Open();
            Console.WriteLine("AstRcsWcfSvc serves '{0}' at {1}{2}; Enter, end of input or Ctrl+C stops it.", dataFolder, baseAddress, AstRcsWcfSvc.EndpointName);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            new Thread(() => { Console.In.ReadLine(); stop.Set(); }) { IsBackground = true }.Start();
            stop.WaitOne();

            host.Close();
        }
    }
}
