using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using Weltetra.TaldeRa.Core.Svc;
using Xunit;

namespace Backend.Tests
{
  [ServiceContract]
  public interface IEchoSvc
  {
    [OperationContract]
    string Echo(string text);
  }

  public class EchoSvc : IEchoSvc
  {
    public string Echo(string text)
    {
      if (text == null) throw new InvalidOperationException("no text");
      return "echo:" + text;
    }
  }

  public class EchoSvcClient : WcfClient<IEchoSvc>, IEchoSvc
  {
    public EchoSvcClient(WcfClientSettings settings) : base(settings) { }

    protected override EndpointAddress CreateEndpointAddress(WcfClientSettings settings)
    {
      return settings.CreateServiceEndpointAddress("EchoSvc.svc");
    }

    protected override void RegisterEndpointBehaviors(KeyedByTypeCollection<IEndpointBehavior> behaviors)
    {
    }

    public string Echo(string text)
    {
      return ExecuteServiceOperation(c => c.Echo(text));
    }
  }

  public class CoreSvcTests
  {
    private static EchoSvcClient CreateClient(int port)
    {
      var settings = new WcfClientSettings { BaseAddress = "http://127.0.0.1:" + port, BindingType = WcfClientSettings.WcfBindingType.BasicHttp };
      return new EchoSvcClient(settings);
    }

    [Fact]
    public void WcfClientCallsServiceFromSettings()
    {
      var host = new ServiceHost(typeof(EchoSvc), new Uri("http://127.0.0.1:8753/"));
      host.AddServiceEndpoint(typeof(IEchoSvc), new BasicHttpBinding(), "EchoSvc.svc");
      host.Open();
      try
      {
        Assert.Equal("echo:hi", CreateClient(8753).Echo("hi"));
      }
      finally
      {
        host.Close();
      }
    }

    [Fact]
    public void ServiceFaultCarriesResolvedExceptionChain()
    {
      var host = new ServiceHost(typeof(EchoSvc), new Uri("http://127.0.0.1:8754/"));
      host.AddServiceEndpoint(typeof(IEchoSvc), new BasicHttpBinding(), "EchoSvc.svc");
      host.Description.Behaviors.Add(new ExceptionResolvingServiceBehaviorAttribute());
      host.Open();
      try
      {
        var client = CreateClient(8754);
        var fault = Assert.Throws<FaultException>(() => client.Echo(null));
        Assert.StartsWith("[InvalidOperationException]no text", fault.Message);
        Assert.Contains("CallId=", fault.Message);
        Assert.Equal("echo:hi", client.Echo("hi"));
      }
      finally
      {
        host.Close();
      }
    }
  }
}
