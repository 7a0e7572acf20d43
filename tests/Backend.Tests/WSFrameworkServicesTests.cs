using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Routing;
using System.Xml;
using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Components.RbacSecurity;
using Weltetra.WSFramework.Components.StreamXmlProcessing;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Service;
using Weltetra.WSFramework.StreamXmlProcessing;
using Weltetra.WSFramework.Svc.Rest;
using Weltetra.WSFramework.Svc.Rest.RqlBuilder;
using Weltetra.WSFramework.Svc.WcfClient;
using Xunit;

namespace Backend.Tests
{
  /// <summary>
  /// Tests that set ComponentRegistryStorage.Instance (a process-wide registry) run one at a time.
  /// </summary>
  [CollectionDefinition(WSFrameworkRegistryCollection.Name)]
  public class WSFrameworkRegistryCollection
  {
    public const string Name = "WSFramework registry";
  }

  public class TestItemRequest : IRestData, IMetaClass, IMetaInterface
  {
    [PathParam]
    public int Id { get; set; }
  }

  /// <summary>A request body; no property of it carries a modifier attribute.</summary>
  public class TestItemNote : IRestData, IMetaClass, IMetaInterface
  {
    public string Name { get; set; }
  }

  public class TestItemResponse : IRestData, IMetaClass, IMetaInterface
  {
    public int Id { get; set; }
    public string Name { get; set; }
  }

  [Component("3c2a9b1e-7d54-4f0a-a6de-0f2b8c1d9e41")]
  [RestService("test/items")]
  public class TestItemRestService : IRestService, IMetaClass, IMetaInterface
  {
    [RestOperation("GET", "{id}")]
    public TestItemResponse Get(TestItemRequest request)
    {
      return new TestItemResponse { Id = request.Id, Name = "item " + request.Id };
    }

    [RestOperation("POST", "notes")]
    public TestItemResponse Post(TestItemNote request)
    {
      return new TestItemResponse { Name = "noted " + request.Name };
    }
  }

  /// <summary>Condition entity filled from RQL.</summary>
  public class TestItemFilter : CommonEntity, IMetaClass, IMetaInterface
  {
    public string Name { get; set; }
    public int? Age { get; set; }
    public double? Weight { get; set; }
  }

  /// <summary>Collects the text of every price element and counts the elements it saw.</summary>
  public class TestPriceListener : IWSXmlProcessorListener
  {
    public bool ValidateRegistration(IWSXmlProcessor xmlProcessor) { return true; }
    public void ProcessStart(IWSXmlProcessor xmlProcessor, Dictionary<string, object> processingContext) { processingContext["prices"] = new List<string>(); processingContext["elements"] = 0; }
    public bool ProcessElement(LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext)
    {
      processingContext["elements"] = (int)processingContext["elements"] + 1;
      if (path.Count == 1)
        processingContext["root"] = element.LocalName;
      return true;
    }
    public bool ProcessInnerText(string text, LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext)
    {
      if (element.LocalName == "price")
        ((List<string>)processingContext["prices"]).Add(path[path.Count - 2].Attributes.First().Value + "=" + text);
      return true;
    }
    public bool ProcessCdata(string cdata, LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext) { return true; }
    public bool ProcessElementEnd(LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext) { return true; }
    public void ProcessEnd(Dictionary<string, object> processingContext, Exception ex) { processingContext["ended"] = ex == null; }
  }

  [ServiceContract]
  public interface ITestPing
  {
    [OperationContract]
    string Ping(string text);
  }

  public class TestPingService : ITestPing
  {
    public string Ping(string text) { return "pong:" + text; }
  }

  public class TestPingClientBase : ClientBase<ITestPing>
  {
    public TestPingClientBase(string endpointConfigurationName) : base(endpointConfigurationName) { }
    public string Ping(string text) { return Channel.Ping(text); }
  }

  /// <summary>Weltetra.WSFramework.Implementation's config-driven client: the connection string named after this type gives the
  /// &lt;client&gt; endpoint (App.config).</summary>
  public class TestPingWcfClient : WcfClient<ITestPing>
  {
    protected override void RegisterEndpointBehaviors(KeyedByTypeCollection<IEndpointBehavior> behaviors) { }
    protected override ClientBase<ITestPing> CreateClientImpl(string endpointConfigurationName) { return new TestPingClientBase(endpointConfigurationName); }

    public string Ping(string text)
    {
      string reply = null;
      ExecuteServiceOperation(c => reply = ((TestPingClientBase)c).Ping(text));
      return reply;
    }
  }

  [Collection(WSFrameworkRegistryCollection.Name)]
  public class WSFrameworkServicesTests
  {
    private static readonly string[] RestComponents =
    {
      typeof(RestServiceFactory).FullName, typeof(RestMsgSerializerFactory).FullName, typeof(JsonRestMsgSerializer).FullName,
      typeof(XmlRestMsgSerializer).FullName, typeof(RestModelBinder).FullName, typeof(RestUrlContentTypeResolver).FullName,
      typeof(RestResponseObjectProcessor).FullName, typeof(RestRouteProvider).FullName,
      "Weltetra.WSFramework.Components.Reflection.TypeInstanceCreatorProvider", "Weltetra.WSFramework.Components.Reflection.PropertyAccessorProvider",
    };

    private static readonly Lazy<IComponentRegistry> SharedRegistry = new Lazy<IComponentRegistry>(() =>
    {
      // Weltetra.WSFramework's services, the test's REST service, then Weltetra.WSFramework.Implementation's REST pieces (the factories look the
      // others up when they start). Weltetra.WSFramework.Implementation's timer-driven job services stay out.
      var registry = new ComponentRegistry();
      ComponentRegistryStorage.Instance = registry;
      registry.RegisterComponents(new AssemblyComponentLoader(typeof(MetaInfoCacheService).Assembly));
      registry.RegisterComponents(new TypeComponentLoader(typeof(TestItemRestService)));
      registry.BeforeRegisterComponentEvent += (r, info) => RestComponents.Contains(info.TypeFullName);
      registry.RegisterComponents(new AssemblyComponentLoader(typeof(RestServiceFactory).Assembly));
      return registry;
    });

    private static IComponentRegistry UseRegistry()
    {
      ComponentRegistryStorage.Instance = SharedRegistry.Value;
      return SharedRegistry.Value;
    }

    /// <summary>Runs one GET (or POST) as ASP.NET would: UrlRoutingModule picks the route and its handler,
    /// which then writes the response.</summary>
    private static string Get(RouteCollection routes, string path, out string contentType)
    {
      // The application's virtual and physical root, as an ASP.NET host (xsp, ApplicationHost)
      // sets them in its AppDomain; routing matches paths relative to them.
      AppDomain.CurrentDomain.SetData(".appVPath", "/");
      AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
      var output = new StringWriter();
      // "path|body" is a POST of that JSON body.
      string[] parts = path.Split('|');
      var context = new HttpContext(parts.Length == 1 ? new SimpleWorkerRequest(path, "", output) : new PostWorkerRequest(parts[0], parts[1], output));
      HttpContext.Current = context;
      try
      {
        new UrlRoutingModule { RouteCollection = routes }.PostResolveRequestCache(new HttpContextWrapper(context));
        Assert.IsType<RestHttpHandler>(context.Handler);
        context.Handler.ProcessRequest(context);
        context.Response.Flush();
        contentType = context.Response.ContentType;
        return output.ToString();
      }
      finally
      {
        HttpContext.Current = null;
      }
    }

    private class PostWorkerRequest : SimpleWorkerRequest
    {
      private readonly byte[] mBody;
      public PostWorkerRequest(string page, string body, TextWriter output) : base(page, "", output) { mBody = System.Text.Encoding.UTF8.GetBytes(body); }
      public override string GetHttpVerbName() { return "POST"; }
      public override byte[] GetPreloadedEntityBody() { return mBody; }
      public override bool IsEntireEntityBodyIsPreloaded() { return true; }
      public override string GetKnownRequestHeader(int index)
      {
        return index == HeaderContentLength ? mBody.Length.ToString() : index == HeaderContentType ? "application/json" : base.GetKnownRequestHeader(index);
      }
    }

    /// <summary>Runs the GETs in an AppDomain of their own, as an ASP.NET host does: the
    /// application root set for routing would switch this domain's configuration to web.config.</summary>
    public class RestRequestRunner : MarshalByRefObject
    {
      public string[] Run(params string[] paths)
      {
        IComponentRegistry registry = UseRegistry();
        // No files lie behind these paths, so the existing-file check (which needs a hosted
        // application) is skipped.
        var routes = new RouteCollection { RouteExistingFiles = true };
        registry.GetService<IRestRouteProvider>().RegisterRoutes(routes, registry.GetService<IRestServiceFactory>().Services);
        var results = new List<string>();
        foreach (string path in paths)
        {
          string contentType;
          results.Add(Get(routes, path, out contentType));
          results.Add(contentType);
        }
        return results.ToArray();
      }
    }

    [Fact]
    public void RestRequestIsRoutedToServiceAndAnsweredInJsonAndXml()
    {
      AppDomain domain = AppDomain.CreateDomain("rest", null, AppDomain.CurrentDomain.SetupInformation);
      string[] answers;
      try
      {
        var runner = (RestRequestRunner)domain.CreateInstanceAndUnwrap(typeof(RestRequestRunner).Assembly.FullName, typeof(RestRequestRunner).FullName);
        answers = runner.Run("test/items/5.json", "test/items/7.xml", "test/items/notes.json|{\"Name\":\"milk\"}");
      }
      finally
      {
        AppDomain.Unload(domain);
      }

      Assert.StartsWith("application/json", answers[1]);
      Assert.Equal("{\"Id\":5,\"Name\":\"item 5\"}", answers[0]);
      Assert.StartsWith("application/xml", answers[3]);
      var doc = new XmlDocument();
      doc.LoadXml(answers[2]);
      Assert.Equal("TestItemResponse", doc.DocumentElement.LocalName);
      Assert.Equal("item 7", doc.DocumentElement["Name"].InnerText);
      // A body whose type has no modifier attributes is read as it is.
      Assert.Contains("\"Name\":\"noted milk\"", answers[4]);
    }

    [Fact]
    public void RqlInDisjunctiveNormalFormBecomesOneConditionEntityPerDisjunct()
    {
      UseRegistry();
      List<TestItemFilter> filters = new RQLParser().RQLtoDNF<TestItemFilter>("test/items?(((Name=abc)&(Age<30))|((Age>=65)))");

      Assert.Equal(2, filters.Count);
      Assert.Equal("abc", filters[0].Name);
      Assert.Equal(30, filters[0].Age);
      Assert.Equal("<", filters[0]._operators.Single(o => o.Key.Name == "Age").Value.ToString());
      Assert.Null(filters[1].Name);
      Assert.Equal(65, filters[1].Age);
      Assert.Equal(">=", filters[1]._operators.Single(o => o.Key.Name == "Age").Value.ToString());

      // A value in the URL has '.' for its decimal point, whatever the server's culture.
      CultureInfo culture = Thread.CurrentThread.CurrentCulture;
      Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
      try
      {
        Assert.Equal(1.5, new RQLParser().RQLtoDNF<TestItemFilter>("test/items?((Weight=1.5))").Single().Weight);
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = culture;
      }
    }

    [Fact]
    public void RqlQueryBecomesATermTreeOfCallsInQueryOrderWithTypedValues()
    {
      Term top = new RQLParser().RQLtoTermTree("name=abc&age=lt=30&sort(-name)&limit(10)");

      Assert.Equal(new[] { "eq", "lt", "sort", "limit" }, top.Args.Cast<Term>().Select(t => t.Name));
      Assert.Equal(new object[] { "name", "abc" }, top.Args.Cast<Term>().First().Args);
      Assert.Equal(new object[] { "age", 30.0 }, top.Args.Cast<Term>().ElementAt(1).Args);
      Assert.Equal(new object[] { "-name" }, top.Args.Cast<Term>().ElementAt(2).Args);
      Assert.Equal("a$", new RQLParser().RQLtoTermTree("name=glob:*a").Args.Cast<Term>().Single().Args.Last().ToString());
      Assert.Equal("^a$", new RQLParser().RQLtoTermTree("name=glob:a").Args.Cast<Term>().Single().Args.Last().ToString());
      // Epoch values, and numbers given as dates, are milliseconds since 1970 UTC.
      Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), new RQLParser().RQLtoTermTree("at=epoch:86400000").Args.Cast<Term>().Single().Args.Last());
      Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), new RQLParser().RQLtoTermTree("at=date:86400000").Args.Cast<Term>().Single().Args.Last());
    }

    [Fact]
    public void RbacStoreGivesRolesTheClaimsOfTheirClaimsChildren()
    {
      string file = Path.Combine(Path.GetTempPath(), "AzStore-" + Guid.NewGuid().ToString("N") + ".xml");
      File.WriteAllText(file,
        "<azStore><claims>" +
        "<claim id=\"orders.admin\"><child>orders.read</child><child>orders.write</child></claim>" +
        "<claim id=\"orders.read\" /><claim id=\"orders.write\" />" +
        "</claims><roles>" +
        "<role id=\"Manager\"><claim>orders.admin</claim></role>" +
        "<role id=\"Clerk\"><claim>orders.read</claim></role>" +
        "</roles></azStore>");
      try
      {
        var store = new RbacAzStore(file);

        Assert.Equal(new[] { "orders.admin", "orders.read", "orders.write" }, store.GetClaims("Manager").OrderBy(c => c));
        Assert.Equal(new[] { "orders.read" }, store.GetClaims("Clerk"));
        Assert.True(store.GetClaimOwnership("orders.write", new[] { "Clerk", "Manager" }));
        Assert.False(store.GetClaimOwnership("orders.write", "Clerk"));
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void XmlProcessorCallsItsListenersForEveryNode()
    {
      var processor = new XmlProcessor();
      Assert.True(processor.RegisterListener(new TestPriceListener()));
      // A malformed document before leaves no open elements in the next one's path.
      Assert.Throws<XmlException>(() => processor.Process(XmlReader.Create(new StringReader("<orders><order>"))));

      Dictionary<string, object> result;
      using (var reader = XmlReader.Create(new StringReader("<items><item id=\"a\"><price>10</price></item><item id=\"b\"><price>25</price><tag/></item></items>")))
      {
        result = processor.Process(reader);
      }

      Assert.Equal(new[] { "a=10", "b=25" }, (List<string>)result["prices"]);
      Assert.Equal(6, result["elements"]);
      Assert.True((bool)result["ended"]);
      Assert.Equal("items", result["root"]);
    }

    [Fact]
    public void WcfClientCallsServiceHostThroughConfiguredEndpoint()
    {
      var host = new ServiceHost(typeof(TestPingService), new Uri("http://127.0.0.1:8760/"));
      host.AddServiceEndpoint(typeof(ITestPing), new BasicHttpBinding(), "TestPing.svc");
      host.Open();
      try
      {
        Assert.Equal("pong:hi", new TestPingWcfClient().Ping("hi"));
      }
      finally
      {
        host.Close();
      }
    }
  }
}
