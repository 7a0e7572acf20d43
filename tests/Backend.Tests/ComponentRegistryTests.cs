using System.Linq;
using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Xunit;

namespace Backend.Tests
{
  public interface ICounterService
  {
    int Started { get; }
  }

  [Component("5d0f4a52-9b2e-4a5e-8b7e-2b9b1f4d0c11")]
  public class CounterService : ICounterService, IService
  {
    public int Started { get; private set; }
    public void StartService() { Started++; }
    public void StopService() { }
  }

  public class ComponentRegistryTests
  {
    [Fact]
    public void RegistryRegistersComponentsOfAnAssemblyAndStartsServices()
    {
      var registry = new ComponentRegistry();
      ComponentInfo[] infos = registry.RegisterComponents(new AssemblyComponentLoader(typeof(CounterService).Assembly));

      Assert.Contains(infos, i => i.TypeFullName == typeof(CounterService).FullName);
      ICounterService service = registry.GetService<ICounterService>();
      Assert.IsType<CounterService>(service);
      Assert.Equal(1, service.Started);
      Assert.Same(service, registry.GetService<ICounterService>());
    }
  }
}
