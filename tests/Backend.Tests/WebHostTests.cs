using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
  /// <summary>
  /// Serves the web application in web/ on 127.0.0.1 as the README starts it: fastcgi-mono-server4
  /// (Global.asax, Web.config, bin/) behind nginx with web/nginx.conf, on the test's own ports.
  /// </summary>
  public class WebHostFixture : IDisposable
  {
    public const string BaseUrl = "http://127.0.0.1:8806/";

    private readonly Process mAspNet;
    private readonly Process mNginx;

    public WebHostFixture()
    {
      // The repository's web/ folder, above the test's output folder; `dotnet build` filled its bin/.
      var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
      while (!File.Exists(Path.Combine(dir.FullName, "web", "Global.asax")))
        dir = dir.Parent;
      string root = Path.Combine(dir.FullName, "web");
      string conf = Path.Combine(Path.GetTempPath(), "backend-tests-nginx.conf");
      File.WriteAllText(conf, File.ReadAllText(Path.Combine(root, "nginx.conf"))
        .Replace("127.0.0.1:8080", "127.0.0.1:8806").Replace("127.0.0.1:9000", "127.0.0.1:8807").Replace("backend-nginx", "backend-tests-nginx"));
      mAspNet = Process.Start(new ProcessStartInfo("fastcgi-mono-server4", "--applications=/:" + root + " --socket=tcp:127.0.0.1:8807") { UseShellExecute = false });
      mNginx = Process.Start(new ProcessStartInfo("nginx", "-p " + root + " -c " + conf) { UseShellExecute = false });
    }

    public string Get(string path, out int status, out string contentType)
    {
      // The first request waits while ASP.NET compiles Global.asax and the framework starts.
      for (int attempt = 0; ; attempt++)
      {
        var request = (HttpWebRequest)WebRequest.Create(BaseUrl + path);
        request.Accept = "application/json";
        request.Timeout = 60000;
        HttpWebResponse response;
        try
        {
          response = (HttpWebResponse)request.GetResponse();
        }
        catch (WebException ex) when (ex.Response != null)
        {
          response = (HttpWebResponse)ex.Response;
        }
        catch (WebException) when (attempt < 60)
        {
          Thread.Sleep(500);
          continue;
        }
        using (response)
        using (var reader = new StreamReader(response.GetResponseStream()))
        {
          status = (int)response.StatusCode;
          contentType = response.ContentType;
          string body = reader.ReadToEnd();
          // nginx answers 502 until the ASP.NET server listens.
          if (status == 502 && attempt < 60)
          {
            Thread.Sleep(500);
            continue;
          }
          return body;
        }
      }
    }

    public void Dispose()
    {
      mNginx.Kill();
      mAspNet.Kill();
    }
  }

  /// <summary>
  /// Runs one at a time with the tests that use the registry in this process: beside them, the
  /// application's requests met their trace state (an InvalidCastException in OperationStopwatch).
  /// </summary>
  [Collection(WSFrameworkRegistryCollection.Name)]
  public class WebHostTests : IClassFixture<WebHostFixture>
  {
    private readonly WebHostFixture mWeb;

    public WebHostTests(WebHostFixture web)
    {
      mWeb = web;
    }

    [Fact]
    public void HostStartsTheFrameworkAndAnOperationAnswersJsonThroughTheTransactionEnvelope()
    {
      int status;
      string contentType;
      string body = mWeb.Get("example/hello/World", out status, out contentType);

      Assert.Equal(200, status);
      Assert.StartsWith("application/json", contentType);
      // The ticket and the transaction id are those the database gave the operation's envelope.
      Assert.Matches("^\\{\"Greeting\":\"Hello World\",\"Ticket\":\"[0-9a-f]+\",\"TransactionId\":[1-9][0-9]*\\}$", body);
    }

    [Fact]
    public void FailingOperationAndUnknownPathAnswerWithTheFrameworksFault()
    {
      int status;
      string contentType;
      string body = mWeb.Get("example/missing/x", out status, out contentType);
      Assert.Equal(404, status);
      Assert.StartsWith("application/json", contentType);
      Assert.Contains("Nothing is called x", body);
      Assert.Contains("\"ExeptionType\":\"Weltetra.WSFramework.Exceptions.RestTEMPException\"", body);

      // No route: ASP.NET's error reaches Global.asax, which hands it to the host.
      body = mWeb.Get("nowhere", out status, out contentType);
      Assert.Equal(404, status);
      Assert.StartsWith("application/json", contentType);
      Assert.Contains("\"ExeptionType\":\"System.Web.HttpException\"", body);
    }

    [Fact]
    public void SecuredOperationRefusesCallerWithoutTheClaim()
    {
      int status;
      string contentType;
      // The caller is the process's account, in none of the roles that web/AzStore.xml gives the claim.
      string body = mWeb.Get("example/secret/x", out status, out contentType);

      Assert.Equal(500, status);
      Assert.Contains("\"ExeptionType\":\"Weltetra.WSFramework.Exceptions.WSSecurityException\"", body);
      Assert.Contains("not authorized for claim 'example.admin'", body);
      Assert.DoesNotContain("Greeting", body);
    }
  }
}
